// Stand-in for LeanTween, the tweening package: moveLocal moves an object's localPosition over the
// given time on the engine's frame loop, eased; cancel stops an object's tweens.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This stub has only five ease types, while LeanTween itself defines many more, such as elastic
/// and bounce curves.
/// </summary>
public enum LeanTweenType { notUsed, linear, easeInQuad, easeOutQuad, easeInOutQuad }

public class LTDescr
{
	internal GameObject target;
	internal Vector3 from, to;
	internal float duration, elapsed;
	internal bool cancelled;
	internal LeanTweenType ease = LeanTweenType.linear;

	public LTDescr setEase(LeanTweenType easeType)
	{
		ease = easeType;
		return this;
	}

	internal float Eased(float t)
	{
		switch (ease)
		{
		case LeanTweenType.easeInQuad: return t * t;
		case LeanTweenType.easeOutQuad: return t * (2 - t);
		case LeanTweenType.easeInOutQuad: return t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t;
		default: return t;
		}
	}
}

public static class LeanTween
{
	static readonly List<LTDescr> running = new List<LTDescr>();

	public static void cancel(GameObject gameObject)
	{
		foreach (LTDescr d in running)
			if (d.target == gameObject)
				d.cancelled = true;
	}

	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
	{
		var d = new LTDescr { target = gameObject, from = gameObject.transform.localPosition, to = to, duration = time };
		running.Add(d);
		Engine.tasks.Add(() =>
		{
			if (d.cancelled || d.target == null)
				return running.Remove(d) && false;
			d.elapsed += Time.deltaTime;
			float t = d.duration <= 0 ? 1f : Mathf.Clamp01(d.elapsed / d.duration);
			d.target.transform.localPosition = d.from + (d.to - d.from) * d.Eased(t);
			return t < 1f || (running.Remove(d) && false);
		});
		return d;
	}
}
