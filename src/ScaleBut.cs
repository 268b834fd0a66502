/*
 * Shrinks the object to 95 percent while pressed, then resets it to unit scale, not any earlier
 * one.
 */
using UnityEngine;

public class ScaleBut : MonoBehaviour {

	private Transform tr;

	void Start () {
		tr = transform;
	}

	void OnPress(bool isPressed){
		if (isPressed) {
			tr.localScale = Vector3.one * 0.95f;
		} else {
			tr.localScale = Vector3.one;
		}
	}
}
