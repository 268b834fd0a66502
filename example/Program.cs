using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the engine's part for one game: loads Menu, clicks start once a mode is selected, holds the
/// throttle through the race, clicks Next on the finish window and stops back in Menu. It prints
/// what the screen shows. The seed (first argument, default 1) keeps a run repeatable.
/// </summary>
public static class Program
{
	static string scene = string.Empty, shown = string.Empty;

	public static int Main(string[] args)
	{
		Engine.Reset(args.Length > 0 ? int.Parse(args[0]) : 1);
		Scenes.Register();
		bool modeSelected = false, finished = false, clickedStart = false, clickedNext = false;
		float finishedAt = 0;
		GameEventManager.competitionType += type => { modeSelected = true; Console.WriteLine("Mode selected: " + type); };
		GameEventManager.playerPlace += (place, count) => Console.WriteLine("Place: " + place + " of " + count);
		GameEventManager.finishResult += place => Console.WriteLine("Finish result: " + place);
		GameEventManager.showFinishWindow += () => finished = true;
		GameEventManager.showLoseWindow += () => Console.WriteLine("Lose window");

		SceneManager.LoadScene("Menu");
		Input.SetAxis("Vertical", 1f);
		for (int frame = 0; frame < 20000; frame++)
		{
			Engine.Step();
			string active = SceneManager.GetActiveScene().name;
			if (active != scene)
			{
				scene = active;
				Console.WriteLine("Scene: " + scene);
				if (scene == "Menu" && clickedNext)
					return 0;
			}
			if (scene == "Menu" && modeSelected && !clickedStart)
			{
				clickedStart = true;
				Console.WriteLine("Click: start");
				GameObject.FindObjectOfType<MenuStartGameBut>().SendMessage("OnClick");
			}
			if (scene == "Loading")
				Show("Loading label", GameObject.FindObjectOfType<Loader>().loadingLabel.text);
			if (scene == "Game")
			{
				string clock = GameObject.FindObjectOfType<TimeSetter>().GetComponent<UILabel>().text;
				if (clock.EndsWith(":00") && !finished)
					Show("Clock", clock);
				if (finished && finishedAt == 0)
				{
					finishedAt = Time.time;
					Console.WriteLine("Finish window");
				}
				if (finished && !clickedNext && Time.time > finishedAt + 3f)
				{
					clickedNext = true;
					Console.WriteLine("Time: " + GameObject.FindObjectOfType<TimeResultValueText>().GetComponent<UILabel>().text);
					Console.WriteLine("Click: next");
					GameObject.FindObjectOfType<FinishNextBut>().SendMessage("OnClick");
				}
			}
		}
		Console.WriteLine("The game did not return to Menu.");
		return 1;
	}

	static void Show(string what, string text)
	{
		if (text != shown)
			Console.WriteLine(what + ": " + text);
		shown = text;
	}
}
