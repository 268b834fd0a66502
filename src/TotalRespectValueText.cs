/*
 * Feeds each totalRespectAward event into the inherited SetValue while this is enabled.
 */
using UnityEngine;

public class TotalRespectValueText : ValueText {

	protected override void OnEnable()
	{
		GameEventManager.totalRespectAward += SetValue;
	}
	protected override void OnDisable()
	{
		GameEventManager.totalRespectAward -= SetValue;
	}
}
