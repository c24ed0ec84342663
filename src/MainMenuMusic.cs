/*
 * Keeps a music player alive across scenes, and other scripts find it by the Music tag to stop or
 * restart it.
 */
using UnityEngine;

public class MainMenuMusic : MonoBehaviour
{
    private AudioSource theAudioSource;

    void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
        theAudioSource = GetComponent<AudioSource>();
    }

    void Start()
    {
        PlayMusic();
    }

    public void PlayMusic()
    {
        // Avoids restarting a track that is already playing.
        if (theAudioSource.isPlaying) return;
        theAudioSource.Play();  
    }

    public void StopMusic()
    {
        theAudioSource.Stop();
    }

}
