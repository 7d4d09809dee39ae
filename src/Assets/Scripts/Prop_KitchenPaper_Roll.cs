/*
 * Tracks whether this roll is over an empty kitchen roll holder. When it is released,
 * CheckIfRollSHouldGoInHolder hides the roll and fills the holder that the latest OverHolder call
 * remembered.
 */
using UnityEngine;

public class Prop_KitchenPaper_Roll : MonoBehaviour {

    public bool isOverEmptyKitchenRollHolder;

    [Header("Kitchen Roll Holder involved in collision")]
    public GameObject rollHolderReference;

    public void CheckIfRollSHouldGoInHolder () {
        if (isOverEmptyKitchenRollHolder == true) {
            gameObject.SetActive(false);
            rollHolderReference.GetComponent<ENV_KitchenRollHolder>().ReplaceKitchenRoll();
        }
    }

    public void OverHolder (bool overHolderBool, Collider2D otherCollider, bool holderIsEmpty) {
        // The holder is stored on exit as well as on enter, so it is always the last holder
        // touched, even after the roll has moved away.
        rollHolderReference = otherCollider.gameObject;
        if (overHolderBool == true && holderIsEmpty == true) {
            isOverEmptyKitchenRollHolder = true;
        } else if (overHolderBool == false || holderIsEmpty == false) {
            isOverEmptyKitchenRollHolder = false;
        }
    }

} //END SCRIPT
