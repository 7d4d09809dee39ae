/*
 * Makes a star blink in an endless loop: enabling it fires the Blink trigger, then a coroutine
 * waits a random delay and blinks again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Star_Controller : MonoBehaviour {

	[Header("Blinking delay range")]
	public int minimumDelay = 6;
	public int maximumDelay = 10;

	//variables
	int timeStep;

	[Header("Reference to Components")]
	public Animator myAnimator;   

		
	
	void OnEnable()
    {
		Blink();
        
    }


    void OnDisable()
    {
    }

	
	public void Blink()
    {
		myAnimator.SetTrigger("Blink");
		// Integer Random.Range excludes the maximum, so the defaults 6 and 10 give whole-second
		// waits of 6 to 9.
		timeStep = Random.Range(minimumDelay, maximumDelay);
		StartCoroutine("PauseBetweenBlinks");

    }

	IEnumerator PauseBetweenBlinks()
    {
		yield return new WaitForSeconds(timeStep);
		Blink();
    }
}
