/*
 * Sets the attached label once, at start, to the loading word.
 */
using UnityEngine;

public class LoadingText : MonoBehaviour {

	void Start () {
		GetComponent<UILabel>().text = Words.loading;
	}
}
