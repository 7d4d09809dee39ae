/*
 * Serializable record of one prop's level, position, hold state, costume index and disabled flag.
 */
using UnityEngine;

[System.Serializable]
public class PropData
{
    public int level;
    public Vector3 position;
    public bool expandable;
    public bool isBeingHeld;
    public int dollBeingHeldBy;
    public int costumeOutfitIndex;
    public bool isDisabled;
}
