/*
 * A click raises the static closeClick event if anything has subscribed.
 */
using UnityEngine;

public class NoInternetAlertClose : MonoBehaviour
{
	public static event CloseClick closeClick;

	public delegate void CloseClick();

	void OnClick()
	{
		if (closeClick != null)
			closeClick ();
	}
}
