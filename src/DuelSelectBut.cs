/*
 * Turns a click on this object into GameEventManager's duel-select event.
 */
using UnityEngine;

public class DuelSelectBut : MonoBehaviour {

	void OnClick() {
		GameEventManager.SendDuelSelectButClick();
	}
}
