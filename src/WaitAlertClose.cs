/*
 * Raises the static closeClick event when OnClick reaches this object, if anything listens.
 */
using UnityEngine;

public class WaitAlertClose : MonoBehaviour
{
	public static event CloseClick closeClick;

	public delegate void CloseClick();

	void OnClick()
	{
		if (closeClick != null)
			closeClick ();
	}
}
