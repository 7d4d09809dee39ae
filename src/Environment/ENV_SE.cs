/*
 * Starts its audio source each time ActivateSE is called.
 */
using UnityEngine;

public class ENV_SE : MonoBehaviour {
    [Header("References to Components")]
    public AudioSource myAudioSource;

    public void ActivateSE()
    {
        myAudioSource.Play();
    }

}
