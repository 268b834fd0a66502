/*
 * Turns a click on this object into GameEventManager's lose-next event.
 */
using UnityEngine;

public class LoseNextBut : MonoBehaviour {

	void OnClick() {
		GameEventManager.SendLoseNextButClick();
	}
}
