/*
 * Hides its root by zero scale at start and shows it when Purchaser reports no internet. On a
 * close click it hides the root again and raises the full-screen banner event.
 */
using UnityEngine;

public class NoInternetAlert : MonoBehaviour 
{
	public Transform root;

	void Start () 
	{
		root.localScale = Vector3.zero;
	}
	void OnEnable()
	{
		Purchaser.showNoInternet += Show;
		NoInternetAlertClose.closeClick += Close;
	}
	void OnDisable()
	{
		Purchaser.showNoInternet -= Show;
		NoInternetAlertClose.closeClick -= Close;
	}
	void Show()
	{
		root.localScale = Vector3.one;
	}
	void Close()
	{
		root.localScale = Vector3.zero;

		GameEventManager.SendShowFSBanner();
	}

}
