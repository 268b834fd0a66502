/*
 * Relays this button's UI click to GameEventManager as a lose-screen restart event.
 */
using UnityEngine;

public class LoseRestartBut : MonoBehaviour {

	void OnClick (){
		GameEventManager.SendLoseRestartButClick ();
	}
}
