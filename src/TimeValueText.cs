/*
 * Feeds each timeValue event into the inherited SetValue while this component is enabled.
 */
using UnityEngine;

public class TimeValueText : ValueText {

	protected override void OnEnable()
	{
		GameEventManager.timeValue += SetValue;
	}
	protected override void OnDisable()
	{
		GameEventManager.timeValue -= SetValue;
	}
}
