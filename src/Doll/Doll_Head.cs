/*
 * Drives a doll head's blink loop, hat state, ear and eye sprites, eating animation and shampoo
 * particles. Enabling the object calls Blink, which fires the Animator trigger and schedules the
 * next blink through a coroutine that calls Blink again, so the loop keeps itself running. On
 * Awake, a hat already marked as worn is asked whether it should sit on this head, and a hat
 * leaving the trigger is dropped. SleepyTime forwards rotation and bed direction to the hat's
 * Prop_Hat, and the other public methods are one-step hooks for outside callers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Doll_Head : MonoBehaviour {
    public Doll_Controller.species dollSpecies;

    public bool dollIsSleeping;
    public ENV_Bed.bedDirection directionDollIsSleeping;
    public string dollSortingGroup;

    [Header("Hat Information")]
    public bool isWearingHat;
    public Vector3 hatPosition;
    // Accessory on Head
    public GameObject hatOnHead;

    [Header("Head Sprites")]
    public Sprite headWithEars;
    public Sprite headForHat;

	[Header("Eye Sprites")]
	public Sprite closedEyeSprite;
	public SpriteRenderer leftEye;
	public SpriteRenderer rightEye;

    [Header("Reference to Components")]
    public Animator myAnimator;
    public SpriteRenderer mySpriteRenderer;
    public ParticleSystem shampooPE;

    /// <summary>
    /// Seconds until the next blink, picked again on every Blink call.
    /// </summary>
    int timeStep;

	[Header ("Blinking delay range")]
	public int minimumDelay = 6;
	public int maximumDelay = 10;


	void OnEnable () {
		Blink ();
	}

	void OnDisable()
	{
	}

	void Awake()
	{
        dollSpecies = GetComponentInParent<Doll_Controller>().thisDoll;

        if (isWearingHat && hatOnHead) {
            hatOnHead.GetComponent<Prop_Hat>().CheckIfDollShouldWearHat(this.gameObject, true);
		}
    }


    IEnumerator PauseBetweenBlinks()
    {
        yield return new WaitForSeconds(timeStep);
        Blink();
    }

    public void JustEaten()
    {
        myAnimator.SetTrigger("Yummy");
    }

    public void Blink()
    {
        myAnimator.SetTrigger("Blink");
		timeStep = Random.Range(minimumDelay, maximumDelay);
        // The coroutine is started by its name, so this string must match the PauseBetweenBlinks
        // method.
        StartCoroutine("PauseBetweenBlinks");
    }

    void OnTriggerEnter2D(Collider2D otherCollider)
    {
        if (otherCollider.gameObject.tag == "Hat") {
        }
        if (otherCollider.gameObject.tag == "Shampoo") {
        }
    }

    void OnTriggerExit2D(Collider2D otherCollider)
    {
        // Any object leaving the trigger is compared with the stored hat, whatever its tag.
        if (otherCollider.gameObject == hatOnHead) {
            isWearingHat = false;
            hatOnHead = null;
        }
    }

    public void HideEars(bool hideThem)
    {
        if (hideThem) {
            mySpriteRenderer.sprite = headForHat;
        } else if (!hideThem) {
            mySpriteRenderer.sprite = headWithEars;
        }
    }

	public void CloseEyes(bool closeThem)
	{
		if (closeThem) {
			// Reopening only turns the Animator back on; the closed-eye sprites are not swapped
			// back here.
			myAnimator.enabled = false;
			leftEye.sprite = closedEyeSprite;
			rightEye.sprite = closedEyeSprite;
		}
		else if (!closeThem) {
			myAnimator.enabled = true;
		}
	}

	public void SleepyTime(bool isAsleep, ENV_Bed.bedDirection bedOrientation)
	{
		// called from Doll_controller
		// if called TRUE (doll asleep)
		if (isAsleep) {
			// doll is asleep so set bool statement
			dollIsSleeping = true;

			// if there is a hat on their head
			if (hatOnHead != null) {
				// rotate the hat
				hatOnHead.GetComponent<Prop_Hat> ().isRotated = true;
				// pass the bed orientation to correct the hat rotation
				hatOnHead.GetComponent<Prop_Hat> ().hatDirection = bedOrientation;

			}

			directionDollIsSleeping = bedOrientation;
		}
		// if false (doll awake)
		else if (!isAsleep) {
			dollIsSleeping = false;

			// if there is a hat on their head
			if (hatOnHead != null) {
				hatOnHead.GetComponent<Prop_Hat> ().isRotated = false;
			}
		}
	}

    public void WashHair()
    {
        shampooPE.Play();
    }
}
