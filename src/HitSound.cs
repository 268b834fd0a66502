/*
 * Plays a random punch or kick clip as a one-shot; Random.Range's exclusive upper bound leaves
 * every index reachable.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class HitSound : MonoBehaviour {

	public AudioClip[] punches;

	public AudioClip[] kicks;

	AudioSource au;

	void Awake()
	{
		au = GetComponent<AudioSource>();
	}

	public void PlayPunch()
	{
		au.PlayOneShot(punches[Random.Range(0, punches.Length)]);
	}

	public void PlayKick() {
		au.PlayOneShot(kicks[Random.Range(0, kicks.Length)]);
	}
}
