using UnityEngine;

public class RaceTypeActivator : MonoBehaviour {

	public CompetitionType competitionType;

	/// <summary>
	/// NGUI calls this on click; MapManager stores the type that goes out.
	/// </summary>
	public void OnClick()
	{
		GameEventManager.SendCompetitionType(competitionType);
	}
}
