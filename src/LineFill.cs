/*
 * Base for fill bars: SetValue sets the fill to value over GetMaxValue, so 30 of 120 gives 0.25.
 */
using UnityEngine;

public abstract class LineFill : MonoBehaviour 
{
	protected UITexture texture;
	
	protected abstract void OnEnable();
	
	protected abstract void OnDisable();
	
	protected abstract int GetMaxValue();
	
	protected void Awake()
	{
		texture = GetComponent<UITexture>();
	}

	protected virtual void SetValue(int value) {
		texture.fillAmount = (float)value / GetMaxValue();
	}
}
