/*
 * Relays this button's UI click to GameEventManager as a pause event.
 */
using UnityEngine;

public class PauseButClick : MonoBehaviour {

	void OnClick () {
		GameEventManager.SendPauseButClick();
	}
}
