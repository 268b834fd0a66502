// Stand-in for NGUI, the user-interface package: the widgets, panel, scroll view and helpers the
// scripts use, keeping their state (text, alpha, fill, width, positions); nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;
	public int width = 100;
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UIBasicSprite : UIWidget
{
	public float fillAmount = 1f;
}

public class UISprite : UIBasicSprite { }

public class UITexture : UIBasicSprite { }

public class UIDrawCall
{
	public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }
}

public class UIPanel : MonoBehaviour
{
	public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
	public Transform cachedTransform { get { return transform; } }
	public GameObject cachedGameObject { get { return gameObject; } }
}

public class UIScrollView : MonoBehaviour
{
	public bool canMoveHorizontally = true;
	public bool canMoveVertically = true;
}

/// <summary>Springs the panel it is on toward a local position, a little each frame.</summary>
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		Transform t = transform;
		t.localPosition = Vector3.Lerp(t.localPosition, target, strength * Time.deltaTime);
		if ((t.localPosition - target).sqrMagnitude < 0.0001f)
		{
			t.localPosition = target;
			enabled = false;
		}
	}
}

/// <summary>Centres its scroll panel on a child.</summary>
public class UICenterOnChild : MonoBehaviour
{
	public float springStrength = 8f;
	public GameObject centeredObject { get; private set; }

	public void CenterOn(Transform target)
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		centeredObject = target.gameObject;
		if (panel != null)
			SpringPanel.Begin(panel.gameObject, -panel.cachedTransform.InverseTransformPoint(target.position) + panel.cachedTransform.localPosition, springStrength);
	}
}

public static class NGUITools
{
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (Transform t = go.transform; t != null; t = t.parent)
			if (t.GetComponent<T>() is T found && found != null)
				return found;
		return null;
	}
}
