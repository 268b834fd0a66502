/*
 * Sets the attached UILabel to the current please-wait string at start; Words_Template's Awake
 * must run first for a translation to appear.
 */
using UnityEngine;

public class PleaseWaitText : MonoBehaviour 
{
	void Start () 
	{
		GetComponent<UILabel> ().text = Words_Template.please_wait;
	}
}
