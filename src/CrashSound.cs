/*
 * Plays a random crash clip from either the car or the environment array as a one-shot on the
 * AudioSource that Awake caches.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class CrashSound : MonoBehaviour
{
    public AudioClip[] carCrashes;
    public AudioClip[] enviCrashes;
    private AudioSource au;

    private void Awake()
    {
        au = GetComponent<AudioSource>();
    }

    public void PlayCarCrash()
    {
        au.PlayOneShot(carCrashes[Random.Range(0, carCrashes.Length)]);
    }

    public void PlayEnviCrash()
    {
        au.PlayOneShot(enviCrashes[Random.Range(0, enviCrashes.Length)]);
    }
}
