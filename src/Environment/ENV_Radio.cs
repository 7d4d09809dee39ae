/*
 * Toggles the radio's audio source between playing and paused, with isPlaying tracking which call
 * to make next.
 */
using UnityEngine;

public class ENV_Radio : MonoBehaviour
{
    [Header("References to Components")]
    public AudioSource myAudioSource;

    public bool isPlaying;


    public void PlayRadio()
    {
        if (isPlaying)
        {
            myAudioSource.Pause();
            isPlaying = false;
        }
        else if (!isPlaying)
        {
            myAudioSource.Play();
            isPlaying = true;
        }
    }

}
