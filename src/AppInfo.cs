using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The player's saved state, kept in PlayerPrefs, and scene changes through the loading scene.
/// </summary>
public static class AppInfo
{
	const string loadingSceneName = "Loading";

	static string sceneNameToLoad = string.Empty;

	public static int GetNoAds()
	{
		return PlayerPrefs.GetInt("NoAds", 0);
	}

	public static void SetNoAds()
	{
		PlayerPrefs.SetInt("NoAds", 1);
	}

	public static int GetRespectValue()
	{
		return PlayerPrefs.GetInt("Respect", 1);
	}

	public static int GetCashValue()
	{
		return PlayerPrefs.GetInt("Cash", 0);
	}

	public static void AddCashValue(int value)
	{
		PlayerPrefs.SetInt("Cash", GetCashValue() + value);
	}

	public static CompetitionType GetCompetitionType()
	{
		return (CompetitionType)PlayerPrefs.GetInt("CompetitionType", (int)CompetitionType.Race);
	}

	public static void SetCompetitionType(CompetitionType type)
	{
		PlayerPrefs.SetInt("CompetitionType", (int)type);
	}

	/// <summary>
	/// The time attack clock's start, in tenths of a second.
	/// </summary>
	public static int GetStartTime()
	{
		return 600;
	}

	/// <summary>
	/// The full scale of the shop's stat bars.
	/// </summary>
	public static int GetMaxSpeed()
	{
		return 100;
	}

	public static int GetMaxAcceleration()
	{
		return 100;
	}

	public static int GetMaxHandling()
	{
		return 100;
	}

	public static void SetBuyBike(int id)
	{
		PlayerPrefs.SetInt("BikeBought" + id, 1);
	}

	public static void SetSelectedBike(int id)
	{
		PlayerPrefs.SetInt("SelectedBike", id);
	}

	public static void SetRestorePurchases()
	{
		PlayerPrefs.SetInt("RestorePurchases", 1);
	}

	public static void DeleteAllData()
	{
		PlayerPrefs.DeleteAll();
	}

	/// <summary>
	/// Opens the loading scene, whose Loader then loads the named scene.
	/// </summary>
	public static void LoadScene(string sceneName)
	{
		sceneNameToLoad = sceneName;
		SceneManager.LoadScene(loadingSceneName);
	}

	public static string GetSceneNameToLoad()
	{
		return sceneNameToLoad;
	}
}
