/*
 * Keeps a single persistent object that reacts when the app is paused or loses focus. Game events
 * set canPause when the menu start button is clicked and clear it when the lose or finish window
 * opens. On pause or focus loss it raises the pause-button event if canPause is true, and
 * otherwise freezes time and audio itself. In any scene listed in sceneNamesToShowCatWindow it
 * also raises the cat event while Counter allows it. On resume it restores time and audio only
 * when canPause is false.
 */
using UnityEngine;

public class ApplicationPauseSingleton : MonoBehaviour
{
	public string[] sceneNamesToShowCatWindow = new string[0];

	public static ApplicationPauseSingleton Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (ApplicationPauseSingleton)FindObjectOfType(typeof(ApplicationPauseSingleton));
			}
			return _instance;
		}
	}
	
	static bool _focus = true;
	static bool _pause = false;
	static float _previousTimeScale = 1f;
	static bool _previousAudioListenerPauseState = false;

	static ApplicationPauseSingleton _instance;

	private bool canPause = false;

	void Awake () 
	{  
		Screen.sleepTimeout = SleepTimeout.NeverSleep; 
		
		// Any copy other than the first one found destroys itself, and the survivor persists
		// across scene loads.
		if (Instance != this) 
		{
			Destroy (gameObject);
			return;
		}
		else
		{
			DontDestroyOnLoad(gameObject);
		}
	}

	void OnEnable()
	{
		GameEventManager.showLoseWindow += SetCanNotPause;
		GameEventManager.showFinishWindow += SetCanNotPause;
		GameEventManager.menuStartButClick += SetCanPause;
	}
	void OnDisable()
	{
		GameEventManager.showLoseWindow -= SetCanNotPause;
		GameEventManager.showFinishWindow -= SetCanNotPause;
		GameEventManager.menuStartButClick -= SetCanPause;
	}

	void SetCanPause()
	{
		canPause = true;
	}
	void SetCanNotPause()
	{
		canPause = false;
	}

	void OnApplicationPause(bool isPaused) 
	{
		_pause = isPaused;	
		SetPause ();
	}
	
	void OnApplicationFocus(bool isFocused)
	{
		_focus = isFocused;
		SetPause ();
	}

	void SetPause()
	{
		if (_pause || !_focus)
		{
			if (canPause)
			{
				GameEventManager.SendPauseButClick();
			}
			else
			{
				Time.timeScale = 0f;
				AudioListener.pause = true;
			}
			
			// Each matching entry raises the event, so a scene name listed twice raises the cat
			// event twice.
			for (int i = 0; i < sceneNamesToShowCatWindow.Length; i++)
			{
				if (Counter.canShow)
				{
					if (sceneNamesToShowCatWindow[i] == Application.loadedLevelName)
					{
						GameEventManager.SendShowCat();
					}
				}
			}
		}
		else
		{
			if (!canPause)
			{
				Time.timeScale = 1f;
				AudioListener.pause = false;
			}
		}
	}
}
