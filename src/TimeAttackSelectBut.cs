/*
 * Turns a click on this object into the time-attack select button event.
 */
using UnityEngine;

public class TimeAttackSelectBut : MonoBehaviour {

	void OnClick()
	{
		GameEventManager.SendTimeAttackSelectButClick ();
	}
}
