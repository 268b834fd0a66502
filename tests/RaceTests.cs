/*
 * Runs the Game scene in race, time attack and duel modes and checks finish and time results,
 * windows, traffic and place events. Listen adds every finish and time result to its list and
 * counts each finish and lose window shown, so a test can check how many of each went out.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : EngineTest
{
	readonly List<int> results = new List<int>(), times = new List<int>();
	int finishWindows, loseWindows;

	void Listen()
	{
		GameEventManager.finishResult += results.Add;
		GameEventManager.timeResult += times.Add;
		GameEventManager.showFinishWindow += () => finishWindows++;
		GameEventManager.showLoseWindow += () => loseWindows++;
	}

	[Fact]
	public void PlayerWithThrottleFinishesAtItsPlaceAndBotsRideThePath()
	{
		Listen();
		int placeAtFinish = 0;
		GameEventManager.showFinishWindow += () => placeAtFinish = Find<UserController>().place;
		// The throttle is held full from before the scene loads, so the player rides from the
		// first frame.
		Input.SetAxis("Vertical", 1f);
		Load("Game");
		Assert.Equal(CompetitionType.Race, Find<TrackGenerator>().competitionType);
		// Steps until the finish window appears, giving up after 2000 frames.
		for (int i = 0; i < 2000 && finishWindows == 0; i++)
			Engine.Step();

		Assert.Equal(1, finishWindows);
		Assert.Equal(new[] { placeAtFinish }, results);
		Assert.InRange(placeAtFinish, 1, 3);
		Assert.True(Find<GameMusicPlayer>().GetComponent<AudioSource>().isPlaying);
		foreach (GameObject bot in GameObject.FindGameObjectsWithTag("bot"))
		{
			// Each bot passed z 200 and stayed within 4 of the centre line.
			Assert.True(bot.transform.position.z > 200, "the bot rode the path");
			Assert.InRange(bot.transform.position.x, -4f, 4f);
		}
		// The clock counted up and its result goes out once, however often a result is sent.
		Assert.Single(times);
		Assert.InRange(times[0], 80, 200);
		GameEventManager.SendFinishResult(2);
		Assert.Single(times);
	}

	[Fact]
	public void TimeAttackClockCountsDownAndLosesOnceAtZero()
	{
		PlayerPrefs.SetInt("CompetitionType", (int)CompetitionType.TimeAttack);
		Listen();
		Load("Game");
		// The string kept here is the label's text after the first frame. The label itself has
		// moved on to 00:58:60 by 1.5 s.
		string clock = Label<TimeSetter>();
		Engine.RunSeconds(1.5f);
		Assert.Equal("01:00:00", clock);
		Assert.Equal("00:58:60", Label<TimeSetter>());
		// After 61.5 s in all the clock has passed zero, yet the lose result and window went out
		// once, with eleven timer ticks and a time result of 0.
		Engine.RunSeconds(60f);

		Assert.Equal(new[] { -1 }, results);
		Assert.Equal(1, loseWindows);
		Assert.Equal("00:00:00", Label<TimeSetter>());
		AudioSource sound = Find<InterfaceSound>().GetComponent<AudioSource>();
		Assert.Equal(11, sound.played.Count(c => c == Find<InterfaceSound>().timer));
		Assert.Equal(new[] { 0 }, times);
	}

	[Fact]
	public void TrafficDrivesItsLaneAndTurnsBackInARaceButNotInADuel()
	{
		Load("Game");
		Transform cars = Find<CarGenerator>().transform;
		Assert.Equal(3, cars.childCount);
		CarNavigator car = cars.GetChild(0).GetComponent<CarNavigator>();
		bool forward = car.forward;
		// Steps until the car's direction flips, for at most 1000 frames.
		for (int i = 0; i < 1000 && car.forward == forward; i++)
			Engine.Step();
		Assert.NotEqual(forward, car.forward);
		// It jumps to the start of the lane it now drives: the first or the last waypoint.
		float z = car.transform.position.z;
		Assert.True(Mathf.Abs(z - 10) < 0.1f || Mathf.Abs(z - 390) < 0.1f, "at a lane's start: " + z);

		PlayerPrefs.SetInt("CompetitionType", (int)CompetitionType.Duel);
		Load("Game");
		// In a duel no traffic car is found after the load.
		Assert.Null(Find<CarNavigator>());
	}

	[Fact]
	public void PlaceGoesOutOnlyWhenItChanges()
	{
		var places = new List<int>();
		// Each place is encoded as place times 10 plus count, so 13 is first of three and 33 third
		// of three.
		GameEventManager.playerPlace += (place, count) => places.Add(place * 10 + count);
		Load("Game");
		Transform player = Find<UserController>().transform;
		// At z 30 the player ends first of three. A second run of frames in the same spot sends
		// nothing.
		player.position = new Vector3(0, 0, 30);
		Engine.RunFrames(10);
		Assert.Equal(13, places.Last());
		places.Clear();
		Engine.RunFrames(10);
		Assert.Empty(places);

		// Moving to z -20 gives third place, and that single change goes out once.
		player.position = new Vector3(0, 0, -20);
		Engine.RunFrames(10);
		Assert.Equal(new[] { 33 }, places);
	}
}
