/*
 * Tests the game's UI widgets, sounds and scene singletons by building small scenes or loading
 * whole scenes, raising game events and checking the resulting labels, fills, positions, clips and
 * time scale. The helpers create a host object with a given component and script, or count live
 * objects of a type. Most tests build their objects inside Engine.Build and step once before
 * sending events.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class WidgetTests : EngineTest
{
	/// <summary>
	/// Adds an object named after the script that carries T, then attaches the script, so the
	/// script finds T on its object already.
	/// </summary>
	static T Ui<T>(Type script) where T : Component
	{
		T ui = Scenes.Add<T>(script.Name);
		ui.gameObject.AddComponent(script);
		return ui;
	}

	/// <summary>
	/// Counts only objects tagged "Untagged" that have a T, so objects with any other tag are not
	/// counted.
	/// </summary>
	static int Count<T>() { return GameObject.FindGameObjectsWithTag("Untagged").Count(o => o.GetComponent<T>() != null); }

	[Fact]
	public void ValueTextsShowTheirSentValues()
	{
		// Each entry pairs a widget script with the event that feeds it, the value sent and the
		// text expected; health gains a percent sign and the stat differences always carry a sign,
		// including "+0".
		var cases = new (Type type, Action<int> send, int value, string shown)[] {
			(typeof(DuelValueText), GameEventManager.SendDuelValue, 2, "2"),
			(typeof(TimeValueText), GameEventManager.SendTimeValue, 3, "3"),
			(typeof(EnemyDefeatedValueText), GameEventManager.SendEnemyDefeatResult, 4, "4"),
			(typeof(EnemyDefeatedCashValueText), GameEventManager.SendEnemyDefeatCashAward, 5, "5"),
			(typeof(HealthCashValueText), GameEventManager.SendHealthCashAward, 6, "6"),
			(typeof(TotalCashValueText), GameEventManager.SendTotalCashAward, 7, "7"),
			(typeof(TotalRespectValueText), GameEventManager.SendTotalRespectAward, 8, "8"),
			(typeof(HealthValueText), GameEventManager.SendHealthResult, 75, "75%"),
			(typeof(DiffSpeedValueText), GameEventManager.SendDiffSpeedValue, 0, "+0"),
			(typeof(DiffAccelerationValueText), GameEventManager.SendDiffAccelerationValue, -3, "-3"),
			(typeof(DiffHandlingValueText), GameEventManager.SendDiffHandlingValue, 5, "+5"),
			(typeof(TimeResultValueText), GameEventManager.SendTimeResult, 1234, "02:03:40"),
		};
		UILabel[] labels = null;
		// Builds every label first and steps once, so events are sent only after all widgets exist
		// and have been stepped.
		Engine.Build(() => labels = cases.Select(c => Ui<UILabel>(c.type)).ToArray());
		Engine.Step();
		for (int i = 0; i < cases.Length; i++)
			cases[i].send(cases[i].value);
		Assert.Equal(cases.Select(c => c.shown), labels.Select(l => l.text));
		// A deactivated label must ignore later events, so it keeps its earlier "2" instead of
		// showing 9.
		labels[0].gameObject.SetActive(false);
		GameEventManager.SendDuelValue(9);
		Assert.Equal("2", labels[0].text);
	}

	[Fact]
	public void StatLinesStretchAgainstTheirMaxima()
	{
		UITexture[] lines = null;
		Engine.Build(() => lines = new[] { typeof(CurrentSpeedLine), typeof(CurrentAccelerationLine), typeof(CurrentHandlingLine) }
			.Select(t => { UITexture tex = Ui<UITexture>(t); tex.width = 300; return tex; }).ToArray());
		Engine.Step();
		// Values are sent in a different order from the lines array, so each line must respond
		// only to its own event.
		GameEventManager.SendCurrentAccelerationValue(25);
		GameEventManager.SendCurrentHandlingValue(100);
		GameEventManager.SendCurrentSpeedValue(50);
		// At width 300 the expected widths are 300 × value / 100: speed 50 gives 150, acceleration
		// 25 gives 75 and handling 100 gives 300.
		Assert.Equal(new[] { 150, 75, 300 }, lines.Select(l => l.width));
	}

	[Fact]
	public void TachoFillsBothBarsWithFlicker()
	{
		TachoSetter tacho = null;
		Engine.Build(() =>
		{
			tacho = Scenes.Add<TachoSetter>("Tacho");
			tacho.leftBar = Scenes.Add<UISprite>("L");
			tacho.rightBar = Scenes.Add<UISprite>("R");
		});
		Engine.Step();
		GameEventManager.SendPlayerBikeTacho(0.8f);
		// Allows the fill to fall below the sent 0.8 by up to a tenth of it (0.72), since the bars
		// flicker; both bars must still match exactly.
		Assert.InRange(tacho.leftBar.fillAmount, 0.72f, 0.8f);
		Assert.Equal(tacho.leftBar.fillAmount, tacho.rightBar.fillAmount);
	}

	[Fact]
	public void NotEnoughMoneyTextAppearsFadesAndRestarts()
	{
		UILabel label = null;
		Engine.Build(() => label = Ui<UILabel>(typeof(NotEnoughMoneyText)));
		Engine.Step();
		// The label starts invisible after the first step.
		Assert.Equal(0f, label.alpha);
		GameEventManager.SendNotEnoughMoney();
		Assert.Equal("NOT ENOUGH MONEY", label.text);
		Engine.RunSeconds(0.7f);
		Assert.InRange(label.alpha, 0.1f, 0.95f);
		// A second call during the fade restarts it: 0.4 s later alpha is back at 1, and one more
		// second later it has faded to about zero.
		GameEventManager.SendNotEnoughMoney();
		Engine.RunSeconds(0.4f);
		Assert.Equal(1f, label.alpha);
		Engine.RunSeconds(1f);
		Assert.InRange(label.alpha, -0.01f, 0.01f);
	}

	[Fact]
	public void EnemyWidgetsFollowThePlayersTarget()
	{
		Load("Game");
		Engine.RunSeconds(1f);
		Transform target = Find<UserController>().targetBike;
		Assert.NotNull(target);
		// The name label shows the targeted bot's name in upper case and must not be empty.
		Assert.Equal(target.GetComponent<BotController>().name.ToUpper(), Label<EnemyNameText>());
		Assert.NotEqual("", Label<EnemyNameText>());
		target.GetComponent<HealthStatus>().SetDamage(0.3f);
		Engine.RunSeconds(0.2f);
		// Damage of 0.3 leaves the enemy health fill at 0.7, to three decimals, after 0.2 s.
		Assert.Equal(0.7f, Find<EnemyHealthFillSetter>().GetComponent<UISprite>().fillAmount, 3);
	}

	[Fact]
	public void FocusLossPausesOutsideARaceAndClicksPauseInOne()
	{
		int cats = 0, pauses = 0;
		GameEventManager.showCat += () => cats++;
		GameEventManager.pauseButClick += () => pauses++;
		Load("Menu");
		// Loading the menu twice must still leave one pause singleton.
		Load("Menu");
		Assert.Equal(1, Count<ApplicationPauseSingleton>());
		Engine.Broadcast("OnApplicationFocus", false);
		// Outside a race, losing focus stops time, pauses audio and raises showCat once.
		Assert.True(Time.timeScale == 0 && AudioListener.pause && cats == 1);
		Engine.Broadcast("OnApplicationFocus", true);
		Assert.True(Time.timeScale == 1 && !AudioListener.pause);
		GameEventManager.SendCancelCat();
		Engine.RunSeconds(1.1f);
		Engine.Broadcast("OnApplicationFocus", false);
		Engine.Broadcast("OnApplicationFocus", true);
		// After the cat is cancelled and 1.1 s pass, another focus loss does not raise showCat
		// again.
		Assert.Equal(1, cats);
		Find<MenuStartGameBut>().SendMessage("OnClick");
		Engine.RunSeconds(5f);
		Assert.Equal("Game", Application.loadedLevelName);
		Engine.Broadcast("OnApplicationFocus", false);
		// In the game scene, focus loss keeps time running and raises the pause-button event
		// instead.
		Assert.True(Time.timeScale == 1 && pauses == 1 && cats == 1);
		Engine.Broadcast("OnApplicationFocus", true);
		Find<PauseButClick>().SendMessage("OnClick");
		GameEventManager.SendShowFinish();
		Engine.Broadcast("OnApplicationFocus", false);
		// After a pause click and the finish screen, focus loss stops time; the pause count is two
		// in total.
		Assert.True(Time.timeScale == 0 && pauses == 2);
		Engine.Broadcast("OnApplicationFocus", true);
	}

	[Fact]
	public void MusicPlayersKeepOneInstanceAndDoNotRestart()
	{
		Load("Menu"); Load("Menu");
		int menus = Count<MusicPlayer>();
		Load("Game"); Load("Game");
		AudioSource menu = MusicPlayer.Instance.GetComponent<AudioSource>(), game = GameMusicPlayer.Instance.GetComponent<AudioSource>();
		// Reloading either scene must not duplicate its music player.
		Assert.True(menus == 1 && Count<MusicPlayer>() == 1 && Count<GameMusicPlayer>() == 1);
		// Each source has played exactly once, so the reloads did not restart the music.
		Assert.True(menu.isPlaying && menu.played.Count == 1 && game.isPlaying && game.played.Count == 1);
		MusicPlayer.Instance.Stop();
		GameMusicPlayer.Instance.Stop();
		Assert.False(menu.isPlaying || game.isPlaying);
	}

	[Fact]
	public void InterfaceAndCrashSoundsPlayTheirClips()
	{
		Load("Menu");
		InterfaceSound ui = InterfaceSound.instance;
		ui.PlayTimerTick(); ui.PlayConfirmPurchase(); ui.PlayNotEnoughMoney(); ui.PlayTap1(); ui.PlayTap2();
		ui.PlayTap3(); ui.PlayTapMap(); ui.PlayFinishWindowClose(); ui.PlayLoseWindowClose();
		ui.PlayMoneyTick(); ui.PlayRespectTick();
		var played = ui.GetComponent<AudioSource>().played;
		// The first nine clips must follow the call order; the money and respect ticks are only
		// checked to come from their clip sets.
		Assert.Equal(new[] { ui.timer, ui.confirmPurchase, ui.notEnoughMoney, ui.tap1, ui.tap2, ui.tap3, ui.tapMap,
			ui.finishWindowClose, ui.loseWindowClose }, played.Take(9));
		Assert.Contains(played[9], ui.moneys);
		Assert.Contains(played[10], ui.respects);
		CrashSound crash = null;
		Engine.Build(() =>
		{
			crash = Scenes.Add<CrashSound>("Crash");
			crash.carCrashes = new[] { new AudioClip() };
			crash.enviCrashes = new[] { new AudioClip() };
		});
		crash.PlayCarCrash();
		crash.PlayEnviCrash();
		Assert.Equal(new[] { crash.carCrashes[0], crash.enviCrashes[0] }, crash.GetComponent<AudioSource>().played);
	}

	[Fact]
	public void SmallUiScalesTweensForwardsAndKeepsTheScreenOn()
	{
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
		int lefts = 0;
		GameEventManager.leftButClick += () => lefts++;
		UIDoorAnimator door = null;
		GameObject but = null;
		Engine.Build(() =>
		{
			Scenes.Add<ScreenNeverSleep>("NeverSleep");
			but = Scenes.Obj("But");
			but.AddComponent<ScaleBut>();
			but.AddComponent<LeftButClick>();
			door = Scenes.Add<UIDoorAnimator>("Door");
			door.startPos = new Vector3(0, 500, 0);
		});
		Engine.Step();
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		// After one step the door sits at its start position.
		Assert.Equal(500f, door.transform.localPosition.y);
		but.SendMessage("OnPress", true);
		// Pressing scales the button to 0.95; releasing restores a scale of one.
		Assert.Equal(0.95f, but.transform.localScale.x, 3);
		but.SendMessage("OnPress", false);
		but.SendMessage("OnClick");
		Assert.True(but.transform.localScale == Vector3.one && lefts == 1);
		door.Close(0.5f);
		Engine.RunSeconds(0.25f);
		// Halfway through the 0.5 s close the door is between 200 and 300, and after 0.55 s it is
		// at zero.
		Assert.InRange(door.transform.localPosition.y, 200f, 300f);
		Engine.RunSeconds(0.3f);
		Assert.Equal(Vector3.zero, door.transform.localPosition);
	}

	[Fact]
	public void CenterOnClickSpringsAClippedPanelOrHandsOverToCenterOnChild()
	{
		UIPanel panel = null;
		GameObject item = null, other = null;
		UICenterOnChild center = null;
		Engine.Build(() =>
		{
			panel = Scenes.Add<UIPanel>("Panel");
			panel.clipping = UIDrawCall.Clipping.SoftClip;
			panel.gameObject.AddComponent<UIScrollView>().canMoveHorizontally = false;
			item = Scenes.Obj("Item", panel.transform);
			item.transform.localPosition = new Vector3(100, -300, 0);
			item.AddComponent<UICenterOnClick>().offsetFromCenter = new Vector3(0, 10, 0);
			center = Scenes.Add<UICenterOnChild>("Grid", Scenes.Add<UIPanel>("Other").transform);
			other = Scenes.Obj("Item2", center.transform);
			other.AddComponent<UICenterOnClick>();
		});
		item.SendMessage("OnClick");
		Engine.RunSeconds(3f);
		// The item sits at (100, -300) with a (0, 10) offset; the panel moves by 300 + 10 in y to
		// (0, 310), while x stays 0 because horizontal scrolling is off.
		Assert.Equal(new Vector3(0, 310, 0), panel.transform.localPosition);
		other.SendMessage("OnClick");
		// A click on an item under a UICenterOnChild makes that component centre it.
		Assert.Same(other, center.centeredObject);
	}

	[Fact]
	public void SavedDataToolsWipeThenAddCash()
	{
		AppInfo.AddCashValue(5);
		AppInfo.SetNoAds();
		Engine.Build(() =>
		{
			Scenes.Add<PlayerPrefsCleaner>("Cleaner");
			Scenes.Add<PlayerPrefsMoney>("Money");
		});
		Engine.Step();
		// Cash is 999999 rather than 999999 + 5 and no-ads is reset, so the wipe ran before the
		// cash was added.
		Assert.True(AppInfo.GetCashValue() == 999999 && AppInfo.GetNoAds() == 0);
	}
}
