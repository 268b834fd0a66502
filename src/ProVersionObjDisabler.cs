/*
 * Deactivates its own game object at start when the pro flag is set.
 */
using UnityEngine;

public class ProVersionObjDisabler : MonoBehaviour 
{
	void Start () 
	{
		if (PROversionActivator.pro)
		{
			gameObject.SetActive(false);
		}
	}
}
