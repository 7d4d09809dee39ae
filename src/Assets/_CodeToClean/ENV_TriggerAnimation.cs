/*
 * Fires animator triggers when TriggerAnimation is called: objects that cannot be switched off
 * always send activate, while switchable ones alternate between activate and deactivate and track
 * the current state in animationIsActive.
 */
using UnityEngine;

public class ENV_TriggerAnimation : MonoBehaviour
{
    public bool canBeSwitchedOff;
    public bool animationIsActive;
    public Animator myAnimator;

    public void TriggerAnimation()
    {
        if (canBeSwitchedOff == false)
        {
            myAnimator.SetTrigger("activate");
        }
        else if (canBeSwitchedOff == true)
        {
            if (animationIsActive == false)
            {
                myAnimator.SetTrigger("activate");
                animationIsActive = true;
            }
            else if (animationIsActive == true)
            {
                myAnimator.SetTrigger("deactivate");
                animationIsActive = false;
            }
        }
    }
}
