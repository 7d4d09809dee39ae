/*
 * Toggles a lamp's light sprite on or off and plays the same audio source in both directions;
 * lampOn records the current state.
 */
using UnityEngine;

public class ENV_Lamp : MonoBehaviour {
    public bool lampOn;

    [Header("References to Components")]
    public SpriteRenderer lightSpriteRenderer;
    public AudioSource myAudioSource;

   public void FlipLampState()
    {
        if (lampOn) {
            lampOn = false;
            lightSpriteRenderer.enabled = false;
            myAudioSource.Play();
        }
        else if (!lampOn) {
            lampOn = true;
            lightSpriteRenderer.enabled = true;
            myAudioSource.Play();
        }
    }

}
