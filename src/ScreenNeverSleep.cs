/*
 * Stops the device screen from dimming or sleeping once this object wakes.
 */
using UnityEngine;

public class ScreenNeverSleep : MonoBehaviour 
{
	void Awake () 
	{  
		Screen.sleepTimeout = SleepTimeout.NeverSleep; 
	}
}
