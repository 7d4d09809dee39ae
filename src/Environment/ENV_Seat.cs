/*
 * Records whether a seat is taken and by which doll; when the stored doll's object leaves the
 * trigger, both are cleared.
 */
using UnityEngine;

public class ENV_Seat : MonoBehaviour {
    public bool isOccupied;
    public Vector2 seatPosition;

    public GameObject dollInChair;

    void OnTriggerEnter2D(Collider2D otherCollider)
    {
        if (otherCollider.gameObject.tag == "Butt") {

        }
    }

    void OnTriggerExit2D(Collider2D otherCollider)
    {
        if (otherCollider.gameObject == dollInChair) {
            isOccupied = false;
            dollInChair = null;
        }
            
    }

}
