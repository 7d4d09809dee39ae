/*
 * Sets a doll's isOverFloorMask while any collider under a Doll_Controller is inside this trigger;
 * because it is a flag, the first exit clears it.
 */
using UnityEngine;

public class ENV_FloorMask : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.GetComponentInParent<Doll_Controller>()) {
            col.GetComponentInParent<Doll_Controller>().isOverFloorMask = true;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.GetComponentInParent<Doll_Controller>()) {
            col.GetComponentInParent<Doll_Controller>().isOverFloorMask = false;
        }
    }

}
