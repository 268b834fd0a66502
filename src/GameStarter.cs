using UnityEngine;
using System.Collections;

/// <summary>
/// The Game scene's start: builds the track for the mode chosen in the menu, plays the game music
/// and starts the race once every script of the scene has run its Start.
/// </summary>
public class GameStarter : MonoBehaviour {

	public TrackGenerator trackGenerator;

	IEnumerator Start()
	{
		trackGenerator.competitionType = AppInfo.GetCompetitionType();
		trackGenerator.Generate();
		GameMusicPlayer.Instance.Play();

		// MotoController.Start holds each bike still; Starting, a frame later, releases it.
		yield return null;
		GameEventManager.SendStartGame();
	}
}
