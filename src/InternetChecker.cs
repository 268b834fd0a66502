using UnityEngine;
using System.Collections;

/// <summary>
/// Checks the device's connection every checkInterval seconds and sends the result.
/// </summary>
public class InternetChecker : MonoBehaviour 
{
	public static bool internetOn;

	public static event IntReach intReach;

	public delegate void IntReach(bool isReachable);

	public float checkInterval = 1f;

	IEnumerator Start()
	{
		while (true)
		{
			internetOn = Application.internetReachability != NetworkReachability.NotReachable;
			if (intReach != null)
				intReach (internetOn);
			yield return new WaitForSeconds(checkInterval);
		}
	}
}
