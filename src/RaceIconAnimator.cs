using UnityEngine;
using System.Collections;

/// <summary>
/// Pulses a mode's icon on the menu map when the mode is selected.
/// </summary>
public class RaceIconAnimator : MonoBehaviour {

	public float pulseScale = 1.2f;

	public float pulseTime = 0.3f;

	Coroutine cor;

	public void Animate()
	{
		if (cor != null)
			StopCoroutine(cor);
		cor = StartCoroutine(IEPulse());
	}

	IEnumerator IEPulse()
	{
		Transform tr = transform;
		for (float t = 0; t < pulseTime; t += Time.deltaTime)
		{
			tr.localScale = Vector3.one * (1 + (pulseScale - 1) * Mathf.Sin(t / pulseTime * Mathf.PI));
			yield return null;
		}
		tr.localScale = Vector3.one;
	}
}
