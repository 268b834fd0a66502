/*
 * Sets the attached UILabel to the localized remove-it text, upper-cased, at start.
 */
using UnityEngine;

public class RemoveItLabel : MonoBehaviour 
{
	void Start () 
	{
		GetComponent<UILabel> ().text = Words_Template.remove_it.ToUpper ();	
	}
}
