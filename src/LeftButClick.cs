/*
 * Turns a click on this object into GameEventManager's left-button event.
 */
using UnityEngine;

public class LeftButClick : MonoBehaviour {

	void OnClick()
	{
		GameEventManager.SendLeftButClick();
	}
}
