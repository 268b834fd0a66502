/*
 * A click logs a message and raises the show-no-ads-window event.
 */
using UnityEngine;

public class ActionBut : MonoBehaviour {

	void OnClick () 
	{
		Debug.Log ("ActionBut");
		GameEventManager.SendShowNoadsWindow ();
	}
}
