/*
 * Snaps this object to startPos on Start. Close cancels its running tweens and eases it to endPos
 * over the given number of seconds.
 */
using UnityEngine;

public class UIDoorAnimator : MonoBehaviour {

	public bool playOnStart;
	public Vector3 startPos=Vector3.zero;
	public Vector3 endPos=Vector3.zero;
	public LeanTweenType tweenType=LeanTweenType.linear;
	GameObject obj;

	void Start () {
		obj = gameObject;
		obj.transform.localPosition = startPos;
	}
	public void Close(float time = 1){
		LeanTween.cancel(obj);
		LeanTween.moveLocal(obj, endPos, time).setEase(tweenType);
	}
}
