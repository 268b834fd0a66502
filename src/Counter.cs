/*
 * Runs a one-second coroutine that counts seconds and sets the shared static canShow once the
 * count passes 60, which gates the ad and cat windows elsewhere. Cancelling the cat window or
 * finishing an interstitial video resets the count only if canShow is true, while the reset event
 * always zeroes it.
 */
using UnityEngine;
using System.Collections;
using AMEvents;

public class Counter : MonoBehaviour 
{
	private int seconds;
	public static bool canShow;

	// Use this for initialization
	void Start () 
	{
		canShow = true;

		// Starting at 60 means the first tick already gives 61, so canShow stays true from the
		// start.
		seconds = 60;
		StartCoroutine (MyCounter ());
	}

	void OnEnable ()
	{
		GameEventManager.showNoadsWindow += ShowWindow;

		GameEventManager.cancelCat += ResetCounter;
		GameEventManager.resetCounter += ForceResetCounter;
		Ad.Interstitial.VideoFinished += ResetCounter;
	}
	void OnDisable ()
	{
		GameEventManager.showNoadsWindow -= ShowWindow;

		GameEventManager.cancelCat -= ResetCounter;
		GameEventManager.resetCounter -= ForceResetCounter;
		Ad.Interstitial.VideoFinished -= ResetCounter;
	}

	void ShowWindow ()
	{
		if (canShow) 
		{
			GameEventManager.SendShowCat ();
			Debug.Log ("Cat Showing");
		} 
		else 
		{
			Debug.Log ("Cant show NOADSWINDOW because of seconds left: " + (60 - seconds));
		}
	}

	void ForceResetCounter ()
	{
		seconds = 0;
		Debug.Log ("FORCE reset Counter to 0");
	}
	void ResetCounter ()
	{
		if (canShow) 
		{
			seconds = 0;
			Debug.Log ("Reset Counter to 0");
		}
	}

	private bool CheckCanShow (int seconds)
	{
		// The test is strictly greater: after a reset to 0, the tick must reach 61, about 61
		// seconds later, before canShow turns true again.
		if (seconds > 60)
		{
			return true;
		}
		return false;
	}

	IEnumerator MyCounter ()
	{
		while (true) 
		{
			seconds = seconds + 1;
			canShow = CheckCanShow (seconds);
			yield return new WaitForSeconds(1);	
		}
	}
}
