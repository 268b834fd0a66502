/*
 * A click raises the static buyClick event with this button's buyId, which Purchaser handles.
 */
using UnityEngine;

public class PurchaseClick : MonoBehaviour {

	public int buyId;

	public static event BuyClick buyClick;

	public delegate void BuyClick(int _id);

	public void OnClick () 
	{
		if (buyClick != null)
			buyClick (buyId);
	}
}
