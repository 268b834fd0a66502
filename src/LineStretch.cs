/*
 * Base for stretching bars: SetValue scales the width captured in Awake by value over GetMaxValue,
 * truncated; a 200-wide bar at 50 of 100 becomes 100.
 */
using UnityEngine;

public abstract class LineStretch : MonoBehaviour 
{
	protected UITexture texture;
	
	protected int defaultWidth;
	
	protected abstract void OnEnable();
	
	protected abstract void OnDisable();
	
	protected abstract int GetMaxValue();
	
	protected void Awake()
	{
		texture = GetComponent<UITexture>();
		
		defaultWidth = texture.width;
	}
	
	protected virtual void SetValue(int value)
	{
		texture.width = (int)(defaultWidth * ((float)value / GetMaxValue()));
	}
}
