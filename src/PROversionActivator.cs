/*
 * On awake, sets the static pro flag and no-ads, then passes GoGameScene to
 * CustomResourcesManager.isInitPlugin as a callback; it also loads sceneToGo right away when
 * waitForCustomCodeLoaded is false.
 */
using UnityEngine;
using CustomCode;

public class PROversionActivator : MonoBehaviour
{
	public static bool pro = false;

	public string sceneToGo = "game";
	public bool waitForCustomCodeLoaded = true;

	void Awake()
	{
		pro = true;
		AppInfo.SetNoAds ();

		CustomResourcesManager.isInitPlugin (GoGameScene);

		if (!waitForCustomCodeLoaded)
		{
			GoGameScene ();
		}
	}

	void GoGameScene()
	{
		Application.LoadLevel (sceneToGo);
	}
}
