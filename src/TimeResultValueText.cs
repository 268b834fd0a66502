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
	protected virtual void SetValue (int value)
	{
		label.text = FormatTime (value);
	}
	
	/// <summary>
	/// time is in tenths of a second. The last field is tenths times 10, e.g. 1234 gives 02:03:40.
	/// </summary>
	string FormatTime(int time)
	{
		int tempTime = time;
		int minutes = tempTime / 600;
		int seconds = (tempTime % 600) / 10;
		int milliseconds = time % 10;
		string formattedTime = string.Format( "{0:00}:{1:00}:{2:00}", minutes, seconds, milliseconds*10);
		return formattedTime;
	}
}
