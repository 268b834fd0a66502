/*
 * Shows a fading not-enough-money message whenever GameEventManager raises notEnoughMoney; each
 * new event stops any running fade and restarts it.
 */
using UnityEngine;
using System.Collections;

public class NotEnoughMoneyText : MonoBehaviour {

	private UILabel label;
	private Coroutine cor;

	void Start () {
		cor = null;
		label = GetComponent <UILabel>();
		label.alpha = 0f;
	}

	void OnEnable () {	
		GameEventManager.notEnoughMoney		+= Show;
	}
	
	void OnDisable () {
		GameEventManager.notEnoughMoney		-= Show;
	}

	private void Show(){
		StopCor();
		label.text = Words.not_enough_money.ToUpper();
		cor = StartCoroutine(Fade());
	}

	private void StopCor(){
		if (cor != null)
			StopCoroutine(cor);
	}

	private IEnumerator Fade () {

		label.alpha = 1f;
		yield return new WaitForSeconds (0.5f);

		// After half a second at full opacity, alpha drops 0.05 every 0.02 seconds until it passes
		// below -0.05, about 21 steps over roughly 0.4 seconds.
		float alpha = 1f;
		while (alpha > -0.05f) {
			label.alpha = alpha;
			yield return new WaitForSeconds (0.02f);
			alpha -= 0.05f;
		}
	}
}
