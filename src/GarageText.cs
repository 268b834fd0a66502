/*
 * Sets the attached label once, at start, to the upper-cased garage word.
 */
using UnityEngine;

public class GarageText : MonoBehaviour {

	void Start () {
		GetComponent<UILabel>().text = Words.garage.ToUpper();
	}
}
