/*
 * Tells objects tagged ToiletRoll, on trigger enter and exit, whether they are over this holder
 * and whether it is empty. ReplaceToiletRoll marks the holder full and shows the full sprite.
 */
using UnityEngine;

public class ENV_ToiletRollHolder : MonoBehaviour {
    public bool doorOpen;
    public bool empty;

    [Header("Sprites for Door")]
    public Sprite emptyRoll;
    public Sprite fullRoll;

    [Header("References to Components")]
    public SpriteRenderer mySpriteRenderer;
    public Collider2D myCollider;

    // A toilet roll prop dropped over the empty holder fills it again
    public void ReplaceToiletRoll() {
        empty = false;
        mySpriteRenderer.sprite = fullRoll;
    }

    void OnTriggerEnter2D(Collider2D otherCollider) {
        if (otherCollider.tag == "ToiletRoll") {
            // The empty flag is read at the moment of the event, so a refill only reaches a roll
            // already inside the trigger at its next enter or exit.
            otherCollider.GetComponent<Prop_Toiletry>().OverHolder(true, myCollider, empty);
        }
    }

    void OnTriggerExit2D(Collider2D otherCollider) {
        if (otherCollider.tag == "ToiletRoll") {
            otherCollider.GetComponent<Prop_Toiletry>().OverHolder(false, myCollider, empty);
        }
    }
 
}
