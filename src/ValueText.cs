using UnityEngine;

/// <summary>
/// Base of the labels that show a number sent through GameEventManager; each subclass binds its
/// event in OnEnable and OnDisable.
/// </summary>
public abstract class ValueText : MonoBehaviour 
{
	protected UILabel label;
	
	protected abstract void OnEnable();
	
	protected abstract void OnDisable();
	
	protected void Awake()
	{
		label = GetComponent<UILabel>();
	}
	
	protected virtual void SetValue(int value)
	{
		label.text = value.ToString();
	}
}
