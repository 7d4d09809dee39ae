/*
 * Records the burner state and raises a static event, so every subscriber hears about any hob:
 * switching on raises OnActivateBurners and switching off raises OnDeactivateBurners.
 */
using UnityEngine;

public class Machine_Kitchen_Hob : MonoBehaviour
{
    public bool isOn;

    public delegate void BurnersSwitchedOn();
    public delegate void BurnersSwitchedOff();

    public static event BurnersSwitchedOn OnActivateBurners;
    public static event BurnersSwitchedOff OnDeactivateBurners;

    public void BurnersTapped(bool switchedOn)
    {
        isOn = switchedOn;

        if (isOn)
        {
            OnActivateBurners();
        }
        else if (!isOn)
        {
            OnDeactivateBurners();
        }
    }
}
