using UnityEngine;

/// <summary>
/// The shop screen's manager. Only its buy event, which Purchaser listens to, is part of this code.
/// </summary>
public class ShopManager : MonoBehaviour {

	public static event PurchaseClick.BuyClick buyClick;
}
