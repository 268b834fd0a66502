/*
 * Turns a click on this object into GameEventManager's finish-next event.
 */
using UnityEngine;

public class FinishNextBut : MonoBehaviour {

	void OnClick() {
		GameEventManager.SendFinishNextButClick();
	}
}
