/*
 * Feeds each totalCashAward event into the inherited SetValue while enabled.
 */
using UnityEngine;

public class TotalCashValueText : ValueText {

	protected override void OnEnable()
	{
		GameEventManager.totalCashAward += SetValue;
	}
	protected override void OnDisable()
	{
		GameEventManager.totalCashAward -= SetValue;
	}
}
