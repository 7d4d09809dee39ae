/*
 * Starts the wash animation with a trigger when the door closes (open is false) and stops it when
 * the door opens.
 */
using UnityEngine;

public class Machine_WashingMachine : MonoBehaviour
{
    public ENV_Door WashingMachineDoor;
    public Animator washCycleAnimator;

    public void TriggerWashCycle(bool open)
    {
        if (open == false)
        {
            washCycleAnimator.SetTrigger("Activate");
        }
        else if (open == true)
        {
            washCycleAnimator.SetTrigger("Deactivate");
        }
    }

}
