/*
 * Toggles a door between open and closed by swapping its sprite, sound and blocking colliders, and
 * can also drive a linked machine and a mask object. ActivateDoor flips doorOpen first and then
 * calls SwitchOnMachine, which reads the new state and passes it to the oven, dishwasher or
 * washing machine component on MachineGO. For outside doors the mask is shown while the door is
 * closed and hidden while it is open.
 */
using UnityEngine;

public class ENV_Door : MonoBehaviour {
    public bool isOutsideDoor;
    public GameObject maskGO;

    public enum MachineType { Oven, Dishwasher, WashingMachine};
    public bool isConnectedToMachine;
    public MachineType typeOfMachine;
    public GameObject MachineGO;
    public bool doorOpen;

    [Header("Sprites for Door")]
    public Sprite closedDoor;
    public Sprite openDoor;

    [Header("References to Components")]
    public SpriteRenderer mySpriteRenderer;
    public AudioSource myAudioSource;
    public BoxCollider2D DoorColliderOpened;
    public BoxCollider2D DoorColliderClosed;
    public BoxCollider2D TriggerCollider;

    [Header("Audio Clips")]
    public AudioClip openClip;
    public AudioClip closeClip;

    public void ActivateDoor()
    {
        if (doorOpen) {
            doorOpen = false;
            mySpriteRenderer.sprite = closedDoor;
            myAudioSource.clip = closeClip;
            myAudioSource.Play();
            // Washing-machine doors keep their colliders as they are; every other type swaps the
            // open and closed colliders.
            if (typeOfMachine != MachineType.WashingMachine) {
                DoorColliderOpened.enabled = false;
                DoorColliderClosed.enabled = true;
            }
            SwitchOnMachine();
            if (isOutsideDoor) {
                maskGO.SetActive(true);
            }
        }
        else if (!doorOpen) {
            doorOpen = true;
            mySpriteRenderer.sprite = openDoor;
            myAudioSource.clip = openClip;
            myAudioSource.Play();
            if (typeOfMachine != MachineType.WashingMachine) {
                DoorColliderOpened.enabled = true;
                DoorColliderClosed.enabled = false;
            }
            SwitchOnMachine();
            if (isOutsideDoor) {
                maskGO.SetActive(false);
            }
        }
    }

	void SwitchOnMachine()
	{
		// Nothing happens unless the door is marked as connected and has a machine object; if the
		// expected component is missing, that step is skipped too.
		if (isConnectedToMachine && MachineGO != null) {
			switch (typeOfMachine)
			{
			case MachineType.Oven:
				if (MachineGO.GetComponent<Machine_Kitchen_Oven> ()) {
					// The oven receives the inverse of doorOpen, so opening its door passes false;
					// the dishwasher and washing machine receive doorOpen as it is.
					MachineGO.GetComponent<Machine_Kitchen_Oven> ().TriggerLights (!doorOpen);
				}
				break;
			case MachineType.Dishwasher:
				if (MachineGO.GetComponent<Machine_Kitchen_Dishwasher> ()) {
					MachineGO.GetComponent<Machine_Kitchen_Dishwasher> ().TriggerParticleEffect (doorOpen);
				}
				break;
			case MachineType.WashingMachine:
				if (MachineGO.GetComponent<Machine_WashingMachine> ()) {
					MachineGO.GetComponent<Machine_WashingMachine> ().TriggerWashCycle (doorOpen);
				}
				break;
			default:
				break;
			}
		}
	}
}
