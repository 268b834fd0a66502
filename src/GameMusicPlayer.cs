/*
 * Keeps a single music player alive across scene loads: Instance finds an existing player lazily,
 * and Awake destroys the object of any player that is not that instance.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
class GameMusicPlayer : MonoBehaviour {
    static GameMusicPlayer instance = null;
    public static GameMusicPlayer Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (GameMusicPlayer)FindObjectOfType(typeof(GameMusicPlayer));
            }

            return instance;
        }
    }

    void Awake()
    {
        if (this != Instance)
            Destroy(this.gameObject);
        else
            DontDestroyOnLoad(this.gameObject);
    }

    public void Play() {
        AudioSource au = GetComponent<AudioSource>();
        // Checking isPlaying first keeps repeated Play calls from restarting the track that is
        // already playing.
        if (!au.isPlaying) {
            GetComponent<AudioSource>().Play();
        }
    }

    public void Stop() {
        GetComponent<AudioSource>().Stop();
    }
}
