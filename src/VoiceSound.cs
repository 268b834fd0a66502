/*
 * Plays a fall scream picked at random, through the AudioSource on the same object.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class VoiceSound : MonoBehaviour {

	public AudioClip[] fallScreams;

	AudioSource au;

	void Awake()
	{
		au = GetComponent<AudioSource>();
	}

	public void PlayFallScream()
	{
		au.PlayOneShot(fallScreams[Random.Range(0, fallScreams.Length)]);
	}
}
