/*
 * Toggles a window between open and closed on each ActivateWindow call, swapping the sprite and
 * playing the matching sound; windowOpen starts true, so the first call closes the window.
 */
using UnityEngine;

public class ENV_Window : MonoBehaviour {

    [Header("Sprites for Window")]
    public Sprite closedWindow;
    public Sprite openWindow;
    [Header("References to Components")]
    public SpriteRenderer mySpriteRenderer;
    public AudioSource myAudioSource;
    [Header("Audio Clips")]
    public AudioClip openClip;
    public AudioClip closeClip;

    public bool windowOpen = true;



    public void ActivateWindow() {
        if (windowOpen == true) {
            windowOpen = false;
            mySpriteRenderer.sprite = closedWindow;
            // The clip is assigned before Play so the sound heard matches the new state.
            myAudioSource.clip = closeClip;
            myAudioSource.Play();
        }
        else if (windowOpen == false) {
            windowOpen = true;
            mySpriteRenderer.sprite = openWindow;
            myAudioSource.clip = openClip;
            myAudioSource.Play();
        }
    }
}
