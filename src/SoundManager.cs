/*
 * Keeps one sound player alive across scene loads and plays effect clips on efxSource, either a
 * given clip or a random one at a random pitch.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance = null;
    public AudioSource efxSource;
    public AudioSource musicSource;
    public AudioClip CdAudioClip;

    public float lowPitchRange = .95f;
    public float highPitchRange = 1.05f;

    /// <summary>
    /// The first instance becomes the shared instance. Later copies destroy their own object, and
    /// the kept one survives scene loads.
    /// </summary>
    void Awake () 
    {
        if(instance==null)
        {
            instance=this;
        }
        else if(instance !=this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }
    public void PlaySingle (AudioClip clip)
    {
        efxSource.clip = clip;

        efxSource.Play();
    } 
    public void Stop(AudioClip clip)
    {
        efxSource.clip=clip;
        efxSource.Pause();
    }

    public void RandomizeSfx (params AudioClip[] clips)
    {
        // The int overload excludes its upper bound, so the index runs from 0 to Length-1. The
        // pitch falls between 0.95 and 1.05 by default.
        int randomIndex = Random.Range(0, clips.Length);
        float randomPitch = Random.Range(lowPitchRange, highPitchRange);
        efxSource.pitch = randomPitch;
        efxSource.clip = clips[randomIndex];
        efxSource.Play();
    }
}
