/*
 * Shows or hides its root by changing its scale, in response to Purchaser's wait events and its
 * own close button. The root starts hidden.
 */
using UnityEngine;

public class WaitAlert : MonoBehaviour 
{
	public Transform root;

	void Start () 
	{
		Close ();	
	}

	void OnEnable()
	{
		Purchaser.showWait += Show;
		Purchaser.closeWait += Close;
		WaitAlertClose.closeClick += Close;
	}
	void OnDisable()
	{
		Purchaser.showWait -= Show;
		Purchaser.closeWait -= Close;
		WaitAlertClose.closeClick -= Close;
	}
	
	void Show()
	{
		root.localScale = Vector3.one;
		Debug.Log ("Show wait");
	}
	void Close()
	{
		root.localScale = Vector3.zero;
		Debug.Log ("Close wait");
	}
}
