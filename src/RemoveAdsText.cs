/*
 * Sets the attached UILabel to the localized remove-ads text at start.
 */
using UnityEngine;

public class RemoveAdsText : MonoBehaviour 
{
	void Start () 
	{
		GetComponent<UILabel> ().text = Words_Template.remove_ads;
	}
}
