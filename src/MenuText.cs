/*
 * Sets the attached UILabel to Words.menu in upper case once, at Start.
 */
using UnityEngine;

public class MenuText : MonoBehaviour {

	void Start () {
		GetComponent<UILabel>().text = Words.menu.ToUpper();
	}
}
