/*
 * Checks the menu's map, its mode selection and start button, the loading screen, and the label
 * scripts that take their words from the language tables. LoadMenu saves Respect 4, seeds the
 * random generator with 2 and subscribes On and Off, so starts records each activation and
 * deactivation of the start button in order. The explicit Dispose removes those handlers before
 * the base Dispose resets the engine and checks for errors. Build puts both tables, set to one
 * language, and a UILabel per given script into a fresh scene. It then runs a frame and returns
 * the label texts in the order the scripts were given.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : EngineTest, IDisposable
{
	readonly List<bool> starts = new List<bool>();
	void On() { starts.Add(true); }
	void Off() { starts.Add(false); }

	/// <summary>
	/// Listing IDisposable again on this class lets this explicit method take the interface's place
	/// over the base one, so xUnit calls this method.
	/// </summary>
	void IDisposable.Dispose()
	{
		GameEventManager.activateStartBut -= On;
		GameEventManager.deactivateStartBut -= Off;
		Dispose();
	}

	static string Scene() { return SceneManager.GetActiveScene().name; }

	/// <summary>Respect 4; seed 2 draws leg 2, so duel needs 4 (reached), race 5 and time 6.</summary>
	MapManager LoadMenu()
	{
		PlayerPrefs.SetInt("Respect", 4);
		UnityEngine.Random.InitState(2);
		GameEventManager.activateStartBut += On;
		GameEventManager.deactivateStartBut += Off;
		Load("Menu");
		return Find<MapManager>();
	}

	[Fact]
	public void MenuMapSendsValuesAutoSelectsTheReachedModeAndStartsGameThroughLoading()
	{
		MapManager map = LoadMenu();
		Assert.Equal(("4", "6"), (Label<DuelValueText>(), Label<TimeValueText>()));
		// At 0.9 s the map still has Race selected. By 1.0 s it has moved to Duel, the mode
		// reached at Respect 4, and the start button was activated once.
		Engine.RunSeconds(0.9f);
		Assert.Equal(CompetitionType.Race, AppInfo.GetCompetitionType());
		Engine.RunSeconds(0.1f);
		Assert.Equal(CompetitionType.Duel, AppInfo.GetCompetitionType());
		Assert.Equal(new[] { true }, starts);

		Find<MenuStartGameBut>().SendMessage("OnClick");
		Assert.True(map.screenBlocker.enabled);
		// The click blocks the screen at once. The scene is still Menu at 0.4 s and is Loading by
		// 0.5 s, with Game kept as the target.
		Engine.RunSeconds(0.4f);
		Assert.Equal("Menu", Scene());
		Engine.RunSeconds(0.1f);
		Assert.Equal(("Loading", "Game"), (Scene(), AppInfo.GetSceneNameToLoad()));
	}

	[Fact]
	public void LockedSelectionShowsItsPanelAndStopsStartUntilAReachedOne()
	{
		MapManager map = LoadMenu();
		Find<TimeAttackSelectBut>().SendMessage("OnClick");
		// Time attack needs 6, more than Respect 4, so its locked panel shows and its icon grows
		// past scale 1.
		Engine.RunFrames(5);
		Assert.True(map.timeAnim.lockedPanel.activeSelf);
		Assert.True(map.timeIconAnim.transform.localScale.x > 1f);

		Find<DuelSelectBut>().SendMessage("OnClick");
		Assert.False(map.timeAnim.lockedPanel.activeSelf);
		// Choosing time deactivated the start button, and choosing the reached duel activated it
		// again.
		Assert.Equal(new[] { false, true }, starts);
		Engine.RunSeconds(0.5f);
		Assert.Equal(Vector3.one, map.timeIconAnim.transform.localScale);
	}

	[Fact]
	public void ShopEventLoadsShopThroughLoadingAndEndsAtTheUnknownSceneError()
	{
		Load("Menu");
		GameEventManager.SendMenuShopButClick();
		Assert.Equal("Loading", Scene());
		Engine.RunSeconds(0.3f);
		Assert.Contains(Debug.errors, e => e.StartsWith("Scene 'Shop' couldn't be loaded"));
		// Expected here: the error, and Loader's failure on the null operation that follows it.
		Debug.errors.Clear();
	}

	[Fact]
	public void LoaderCyclesDotsInTheTableLanguageRaisesTheFillThenActivatesTheTarget()
	{
		CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
		AppInfo.LoadScene("Menu");
		Loader loader = Find<Loader>();
		var texts = new HashSet<string>();
		float fill = 0;
		// Steps until the scene leaves Loading, for at most 500 frames. Unity's null test on the
		// destroyed loader also ends the loop.
		for (int i = 0; i < 500 && Scene() == "Loading"; i++)
		{
			Engine.Step();
			if (loader == null)
				break;
			texts.Add(loader.loadingLabel.text);
			// The fill never goes down from one frame to the next.
			Assert.True(loader.fill.fillAmount >= fill);
			fill = loader.fill.fillAmount;
		}
		// Ordering by length compares the set of seen texts with the four dot stages, whatever
		// order they appeared in.
		Assert.Equal(new[] { "Загрузка", "Загрузка.", "Загрузка..", "Загрузка..." }, texts.OrderBy(t => t.Length));
		Assert.True(fill >= 0.95f);
		Assert.Equal("Menu", Scene());
	}

	static readonly Type[] labels = { typeof(LoadingText), typeof(MenuText), typeof(NextText), typeof(TotalText),
		typeof(TimeText), typeof(HealthText), typeof(GarageText), typeof(EnemiesDefeatedText),
		typeof(RemoveAdsText), typeof(RemoveItLabel), typeof(PleaseWaitText) };

	static string[] Build(Language language, params Type[] scripts)
	{
		Engine.Build(() =>
		{
			Scenes.Add<Words>("Words").appLanguage = language;
			Scenes.Add<Words_Template>("Words_Template").appLanguage = language;
			foreach (Type t in scripts)
				Scenes.Add<UILabel>(t.Name).gameObject.AddComponent(t);
		});
		Engine.Step();
		// Each script was added to exactly one object, so FindObjectOfType finds the label built
		// for it.
		return scripts.Select(t => ((Component)UnityEngine.Object.FindObjectOfType(t)).GetComponent<UILabel>().text).ToArray();
	}

	[Fact]
	public void LabelScriptsShowTheForcedLanguageAndTimeLeftInTimeAttack()
	{
		// TimeAttack makes TimeText show the time-left wording, ÜBRIGE ZEIT in German.
		AppInfo.SetCompetitionType(CompetitionType.TimeAttack);
		Assert.Equal(new[] { "Laden", "MENÜ", "NÄCHSTER", "GESAMT", "ÜBRIGE ZEIT", "GESUNDHEIT", "GARAGE", "KNOCKOUTS",
			"Werbung beseitigen", "WERBUNG BESEITIGEN", "Bitte warten" }, Build(Language.GERMAN, labels));
	}

	[Fact]
	public void KoreanTableHasAGetProLabel()
	{
		Build(Language.KOREAN);
		Assert.Equal("프로 버전 받기", Words_Template.get_pro);
	}

	[Theory]
	[InlineData("ru-RU", "Загрузка", "Убрать рекламу")]
	[InlineData("zh-CN", "載入中", "消除广告")]
	[InlineData("zh-TW", "載入中", "消除广告")]
	[InlineData("nl-NL", "Loading", "Remove Ads")]
	public void MultiFollowsTheDeviceLanguageAndKeepsEnglishForAnUnlistedOne(string culture, string loading, string removeAds)
	{
		// zh-TW maps to Traditional Chinese in the stub, yet it expects the same words as zh-CN.
		// nl-NL maps to Unknown, which keeps the English words.
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		Assert.Equal(new[] { loading, removeAds }, Build(Language.MULTI, typeof(LoadingText), typeof(RemoveAdsText)));
	}
}
