using UnityEngine;

/// <summary>
/// Sends the player's steering and throttle axes each frame to the player's bike.
/// </summary>
public class InputController : MonoBehaviour {

	void Update()
	{
		GameEventManager.SendInputData(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"), false);
	}
}
