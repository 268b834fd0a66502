using UnityEngine;

/// <summary>
/// Shows a mode's locked panel when the mode is selected without enough respect; the next
/// selection hides it again.
/// </summary>
public class RaceTypeAnimator : MonoBehaviour {

	public GameObject lockedPanel;

	void OnEnable()
	{
		GameEventManager.inactivateRaceTypeSubs += Inactivate;
	}

	void OnDisable()
	{
		GameEventManager.inactivateRaceTypeSubs -= Inactivate;
	}

	public void Activate()
	{
		lockedPanel.SetActive(true);
	}

	void Inactivate()
	{
		lockedPanel.SetActive(false);
	}
}
