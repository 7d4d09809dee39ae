/*
 * Switches the oven light sprite's renderer on or off as requested.
 */
using UnityEngine;

public class Machine_Kitchen_Oven : MonoBehaviour
{
    public ENV_Door OvenDoor;
    public SpriteRenderer OvenLight;

    public void TriggerLights(bool lightsOn)
    {
        OvenLight.enabled = lightsOn;
    }
}
