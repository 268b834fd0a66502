/*
 * Checks once a second whether AppInfo reports no-ads as 1, and if so deactivates this object and
 * ends the loop.
 */
using UnityEngine;
using System.Collections;

public class PurchaseDisabler : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		StartCoroutine (MyUpdate());
	}
	
	IEnumerator MyUpdate () 
	{
		while (true) 
		{
			if (AppInfo.GetNoAds () == 1)
			{
				gameObject.SetActive (false);
				break;
			}
			yield return new WaitForSeconds(1);	
		}
	}
}
