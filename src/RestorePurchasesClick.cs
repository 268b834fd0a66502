/*
 * A click raises the static restoreClick event, which Purchaser handles by starting a purchase
 * restore.
 */
using UnityEngine;

public class RestorePurchasesClick : MonoBehaviour {

	public static event RestoreClick restoreClick;
	
	public delegate void RestoreClick();
	
	void OnClick()
	{
		if (restoreClick != null)
			restoreClick();
	}
}
