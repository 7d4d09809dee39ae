/*
 * Toggles the hob burner animation and tells the linked Machine_Kitchen_Hob through BurnersTapped,
 * passing true when switching on and false when switching off.
 */
using UnityEngine;

public class ENV_Hob_Burners : MonoBehaviour {
    public Machine_Kitchen_Hob myHob;
    public Animator myAnimator;

    public bool animationIsActive;

    public void ActivateBurners()
    {
        if (!animationIsActive) {
            myAnimator.SetTrigger("activate");
            animationIsActive = true;
            myHob.BurnersTapped (true);
        }
        else if (animationIsActive) {
            myAnimator.SetTrigger("deactivate");
            animationIsActive = false;
            myHob.BurnersTapped (false);
        }
    }

}
