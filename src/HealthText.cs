/*
 * Sets the attached label once, at start, to the upper-cased health word.
 */
using UnityEngine;

public class HealthText : MonoBehaviour {

	void Start () {
		GetComponent<UILabel>().text = Words.health.ToUpper();
	}
}
