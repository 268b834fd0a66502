/*
 * Mirrors each player bike tacho event onto both bars while this component is enabled.
 */
using UnityEngine;

public class TachoSetter : MonoBehaviour {

	public UISprite leftBar;
	public UISprite rightBar;
	
	void OnEnable()
	{
		GameEventManager.playerBikeTacho += SetTacho;
	}
	void OnDisable()
	{
		GameEventManager.playerBikeTacho -= SetTacho;
	}
	void SetTacho(float power)
	{
		// Lowers power by up to 10%, so 0.8 becomes something from 0.72 to 0.8.
		power += Random.Range (-0.1f, 0.0f) * power;
		leftBar.fillAmount = power;
		rightBar.fillAmount = power;
	}
}
