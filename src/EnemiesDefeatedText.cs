/*
 * Sets the attached label once, at start, to the upper-cased enemies-defeated word.
 */
using UnityEngine;

public class EnemiesDefeatedText : MonoBehaviour {

	void Start () {
		GetComponent<UILabel>().text = Words.enemies_defeated.ToUpper();
	}
}
