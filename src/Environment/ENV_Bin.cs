/*
 * Toggles a bin lid open or closed by swapping the lid sprite and playing the open or close clip.
 */
using UnityEngine;

public class ENV_Bin : MonoBehaviour {
    public bool binOpen;

    [Header("Sprites for Bin Lid")]
    public Sprite closedLid;
    public Sprite openLid;

    [Header("References to Components")]
    public SpriteRenderer mySpriteRenderer;
    public AudioSource myAudioSource;
    /// <summary>
    /// Enabled only while the lid is open, so this trigger reacts to nothing when the lid is
    /// closed.
    /// </summary>
    public CircleCollider2D triggerCollider;

    [Header("Audio Clips")]
    public AudioClip openClip;
    public AudioClip closeClip;
    public AudioClip trashClip;

    public void FlipBinLid()
    {
        if (binOpen) {
            binOpen = false;
            mySpriteRenderer.sprite = closedLid;
            myAudioSource.clip = closeClip;
            myAudioSource.Play();
            triggerCollider.enabled = false;
        }
        else if (!binOpen) {
            binOpen = true;
            mySpriteRenderer.sprite = openLid;
            myAudioSource.clip = openClip;
            myAudioSource.Play();
            triggerCollider.enabled = true;
        }
    }


}
