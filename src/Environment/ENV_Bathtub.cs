/*
 * Toggles a bathtub between active and inactive, firing the matching Animator trigger and starting
 * or stopping its particles; the flag decides which trigger is sent next.
 */
using UnityEngine;

public class ENV_Bathtub : MonoBehaviour {
    public bool bathtubIsActive;
    public Animator myAnimator;
    public ParticleSystem myParticleSystem;

    public void ActivateBathtub()
    {
        if (!bathtubIsActive) {
            myAnimator.SetTrigger("activate");
            myParticleSystem.Play();
            bathtubIsActive = true;
        }
        else if (bathtubIsActive) {
            myAnimator.SetTrigger("deactivate");
            myParticleSystem.Stop();
            bathtubIsActive = false;
        }
    }

}
