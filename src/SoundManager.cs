/*
 * Holds the game's audio sources and makes them reachable from other scripts through a static
 * instance.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public static SoundManager instance;

    public AudioSource MenuSound;
    public AudioSource InGameSound;
    public AudioSource FailSound;
    public AudioSource WinSound;
    public AudioSource HelicopterSound;
    public AudioSource HelicopterIdleSound;
    public AudioSource ButtonSound;
    private void Awake()
    {
        // Each Awake overwrites the field, so the last SoundManager to wake is the one other
        // scripts reach.
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Acts on whatever source the caller passes, not only the sources listed above.
    /// </summary>
    public void StopSound(AudioSource _clip)
    {
        _clip.Stop();
    }

    public void PlayClip(AudioSource _clip)
    {
        _clip.Play();
    }

    public void Play_ButtonSound()
    {
        ButtonSound.Play();
    }
    
}
