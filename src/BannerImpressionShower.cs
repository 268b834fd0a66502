/*
 * Shows an interstitial ad whenever the full-screen banner event fires, but only while Counter's
 * cooldown allows it.
 */
using UnityEngine;
using AMEvents;

public class BannerImpressionShower : MonoBehaviour 
{
	void OnEnable()
	{
		GameEventManager.showFSBanner += Show;
	}
	void OnDisable()
	{
		GameEventManager.showFSBanner -= Show;
	}

	void Show()
	{
		if (Counter.canShow)
		{
			Ad.Interstitial.Show ();

			Debug.Log ("SHOWING FS BANNER");
		}
		else
		{
			Debug.Log ("cant show force FS banner");
		}
	}
}
