/*
 * Toggles a double door, swapping its sprite and sound and switching between a single closed
 * collider and a pair of open colliders for the left and right leaves.
 */
using UnityEngine;

public class ENV_DoubleDoor : MonoBehaviour {
    public bool doorOpen;

    [Header("Sprites for Door")]
    public Sprite closedDoor;
    public Sprite openDoor;

    [Header("References to Components")]
    public SpriteRenderer mySpriteRenderer;
    public AudioSource myAudioSource;
    public BoxCollider2D LeftDoorColliderOpened;
    public BoxCollider2D RightDoorColliderOpened;
    public BoxCollider2D DoorColliderClosed;
    public BoxCollider2D TriggerCollider;

    [Header("Audio Clips")]
    public AudioClip openClip;
    public AudioClip closeClip;

    public void ActivateDoubleDoor()
    {
        if (doorOpen) {
            doorOpen = false;
            mySpriteRenderer.sprite = closedDoor;
            myAudioSource.clip = closeClip;
            myAudioSource.Play();
            // Only one state is enabled at a time: either the two open colliders together or the
            // closed collider alone.
            LeftDoorColliderOpened.enabled = false;
            RightDoorColliderOpened.enabled = false;
            DoorColliderClosed.enabled = true;
        }
        else if (!doorOpen) {
            doorOpen = true;
            mySpriteRenderer.sprite = openDoor;
            myAudioSource.clip = openClip;
            myAudioSource.Play();
            LeftDoorColliderOpened.enabled = true;
            RightDoorColliderOpened.enabled = true;
            DoorColliderClosed.enabled = false;
        }
    }

}
