/*
 * Shows the final race time from the timeResult event as minutes, seconds and tenths.
 */
using UnityEngine;


public class TimeResultValueText : ValueText {

	protected override void OnEnable()
	{
		GameEventManager.timeResult += SetValue;
	}
	protected override void OnDisable()
	{
		GameEventManager.timeResult -= SetValue;
	}
	protected override void SetValue (int value)
	{
		label.text = FormatTime (value);
	}
	
	string FormatTime(int time)
	{
		// Time counts tenths of a second: 1234 gives 2 minutes, 3 seconds and 4 tenths, shown as
		// 02:03:40.
		int minutes = time / 600;
		int seconds = (time % 600) / 10;
		int tenths = time % 10;
		return string.Format( "{0:00}:{1:00}:{2:00}", minutes, seconds, tenths*10);
	}
}
