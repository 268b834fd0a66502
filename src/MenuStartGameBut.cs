/*
 * Relays this button's click to GameEventManager, where MapManager answers by loading the Game
 * scene.
 */
using UnityEngine;

public class MenuStartGameBut : MonoBehaviour {
	
	void OnClick (){
		GameEventManager.SendMenuStartButClick ();
	}
}
