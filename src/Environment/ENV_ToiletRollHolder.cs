using UnityEngine;

public class ENV_ToiletRollHolder : MonoBehaviour {
    public bool doorOpen;

    [Header("Sprites for Door")]
    public Sprite emptyRoll;
    public Sprite fullRoll;

 
}
