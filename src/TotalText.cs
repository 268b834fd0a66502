/*
 * Sets the attached label to the uppercase localized word for total.
 */
using UnityEngine;

public class TotalText : MonoBehaviour {

	void Start () 
	{
		GetComponent<UILabel>().text=Words.total.ToUpper();
	}
}
