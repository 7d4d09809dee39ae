/*
 * Toggles the flame by enabling or disabling its sprite renderer, with isOn recording which state
 * to switch to next.
 */
using UnityEngine;

public class ENV_Fireplace : MonoBehaviour {
    public bool isOn;
    public SpriteRenderer mySpriteRenderer;
   
   public void ActivateFlame()
    {
        if (!isOn) {
            mySpriteRenderer.enabled = true;
            isOn = true;
        }
        else if (isOn) {
            mySpriteRenderer.enabled = false;
            isOn = false;
        }
    }

}
