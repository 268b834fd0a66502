/*
 * Sets the attached UILabel to Words.next in upper case once, at Start.
 */
using UnityEngine;

public class NextText : MonoBehaviour {

	void Start () {
		GetComponent<UILabel>().text = Words.next.ToUpper();
	}
}
