/*
 * Keeps one persistent music source across scenes: the first MusicPlayer found becomes the
 * instance, later duplicates destroy themselves in Awake, and Play starts the AudioSource only
 * when it is silent.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
class MusicPlayer : MonoBehaviour
{
	private static MusicPlayer	instance = null;
	public 	 static MusicPlayer Instance
	{
		get{
			if (instance == null)
				instance = FindObjectOfType(typeof(MusicPlayer)) as MusicPlayer;
			return instance;
		}
	}

	void Awake()
	{
		if(Instance != this) {
			Destroy(this.gameObject);
		} else {
			DontDestroyOnLoad (this.gameObject);
		}
	}

	public void Play(){
		AudioSource audio = GetComponent<AudioSource>();
		if (!audio.isPlaying) {
			GetComponent<AudioSource>().Play();
		}
	}
	
	public void Stop() {
		GetComponent<AudioSource>().Stop();
	}
}
