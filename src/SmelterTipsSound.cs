/*
 * Plays one of eight inspector-assigned clips through the attached AudioSource, picked by a key
 * string "001" to "008". Start must run first to fetch the source; PlaySound swaps the clip and
 * plays it, and StopPlay halts it.
 */
using UnityEngine;

public class SmelterTipsSound : MonoBehaviour 
{
    public AudioClip audio001;

    public AudioClip audio002;

    public AudioClip audio003;

    public AudioClip audio004;

    public AudioClip audio005;

    public AudioClip audio006;

    public AudioClip audio007;

    public AudioClip audio008;

    private AudioSource mAudioSource;

    void Start ()
    {
        mAudioSource = GetComponent<AudioSource>();
        // A blend of 0 plays the clips fully 2D, so volume ignores distance to the listener.
        mAudioSource.spatialBlend = 0f;
    }

    public void PlaySound(string state)
    {
        // An unmatched key such as "009" keeps the previous clip, which then plays again.
        switch (state)
        {
            case "001":
                mAudioSource.clip = audio001;
                break;
            case "002":
                mAudioSource.clip = audio002;
                break;
            case "003":
                mAudioSource.clip = audio003;
                break;
            case "004":
                mAudioSource.clip = audio004;
                break;
            case "005":
                mAudioSource.clip = audio005;
                break;
            case "006":
                mAudioSource.clip = audio006;
                break;
            case "007":
                mAudioSource.clip = audio007;
                break;
            case "008":
                mAudioSource.clip = audio008;
                break;
        }

        // When the source is disabled, the clip is still swapped but nothing plays.
        if (mAudioSource.enabled == true)
            mAudioSource.Play();
    }

    /// <summary>
    /// The argument is ignored.
    /// </summary>
    public void StopPlay(string param)
    {
        mAudioSource.Stop();
    }
}
