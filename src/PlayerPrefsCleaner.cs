/*
 * Calls AppInfo.DeleteAllData as soon as this object wakes.
 */
using UnityEngine;

public class PlayerPrefsCleaner : MonoBehaviour 
{
	void Awake()
	{
		AppInfo.DeleteAllData ();
	}
}
