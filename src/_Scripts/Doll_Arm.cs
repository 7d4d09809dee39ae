using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Rendering; //this namespace is needed for the sorting group component
using UnityEngine.UI;

public class Doll_Arm : MonoBehaviour {

    public SortingGroup mySortingGroup;//reference to the sorting group component

    public enum side { right, left };
    public side thisArm;

    public bool armIsBent;

    //is the doll holding something
    public bool currentlyHoldingProp;
    //is what the doll is holding locked
    public bool isPropUnpurchased;

    [Header("Reference to Components")]
    public SpriteRenderer mySpriteRenderer;
    public Doll_Sleeve mySleeve;
    public Doll_Controller myDollController;
    public ParticleSystem PE_Unpurchased;

    [Header("Doll's Fur")]
    public Sprite straightArmFur;
    public Sprite bentArmFur;

    [Header("Outfit Index")]
    public int currentOutfitIndex;//note: -1 equals no outfit. Update to the var

    [Header("Reference to GO being held")]
    public GameObject itemBeingHeld;

    /// <summary>
    /// Re-applies the pose from the controller's per-paw flags, so a re-enabled arm matches
    /// whatever that paw was holding.
    /// </summary>
    void OnEnable() {
        if (thisArm == side.left) {
            BendArm(myDollController.holdingPropInLeftPaw);
        }
        if (thisArm == side.right) {
            BendArm(myDollController.holdingPropInRightPaw);
        }
    }


    void OnDisable()
    {
    }

    
    // Use this for initialization
    void Awake () {
        // Awake runs before this component's OnEnable, so the controller is set before OnEnable
        // reads it.
        myDollController = GetComponentInParent<Doll_Controller>();
    }
	

    void OnTriggerEnter2D(Collider2D otherCollider)
    {
        if (!currentlyHoldingProp)
        {
                if (otherCollider.tag == "Costume")
                {
                }
                else if (otherCollider.tag != "Trolley" && mySortingGroup.sortingLayerName != "Selected" && otherCollider.gameObject.GetComponent<SortingGroup>()
                 && otherCollider.gameObject.GetComponent<SortingGroup>().sortingLayerName == "Selected")
                {
                }
        }
    }

    void OnTriggerExit2D(Collider2D otherCollider)
    {

        // Costume and trolley colliders are ignored here, so passing over them never drops a held
        // prop.
        if (otherCollider.tag != "Costume" && otherCollider.tag != "Trolley")
        {

            // Only the held item leaving, or any exit while empty-handed, resets the arm; another
            // prop leaving keeps the current grip.
            if (otherCollider.gameObject == itemBeingHeld || !currentlyHoldingProp)
            {
                BendArm(false);

                currentlyHoldingProp = false;
                isPropUnpurchased = false;
                itemBeingHeld = null;
            }
        }
    }

    /// <summary>
    /// Refreshes the sleeve for the current outfit before swapping the fur sprite for the new pose.
    /// </summary>
    public void BendArm (bool hasBeenBent)
    {
        armIsBent = hasBeenBent;

        mySleeve.ChangeArmOutfit(currentOutfitIndex); //update the arm sleeve based on arm pose

        //arm is straight fur
        if (!armIsBent)
        {
            mySpriteRenderer.sprite = straightArmFur;
        }
        else if (armIsBent)
        {
            mySpriteRenderer.sprite = bentArmFur;
        }

    }

    /// <summary>
    /// Changes only the fur sprite for the current pose; the sleeve and currentOutfitIndex are left
    /// as they are.
    /// </summary>
    public void RemoveArmOutfit()
    {

        if (!armIsBent)
        {
            mySpriteRenderer.sprite = straightArmFur;
        }
        else if (armIsBent)
        {
            mySpriteRenderer.sprite = bentArmFur;
        }

    }

    /// <summary>
    /// Passes the current isPropUnpurchased to the controller, so set that flag before calling
    /// this.
    /// </summary>
    public void UpdateHoldingStatus(bool isHoldingProp)
    {
        if (isHoldingProp)
        {
            currentlyHoldingProp = true;

            //if left, update the controller that it is holding something. That way when we switch characters, the arm pose looks fine.
            if (thisArm == side.left)
            {
                myDollController.UpdateHeldPropStatus(side.left, true, isPropUnpurchased);
            }
            else if (thisArm == side.right)
            {
                myDollController.UpdateHeldPropStatus(side.right, true, isPropUnpurchased);
            }

        }
        else if(!isHoldingProp)
        {
            currentlyHoldingProp = false;

            //if left, update the controller that it is holding something. That way when we switch characters, the arm pose looks fine.
            if (thisArm == side.left)
            {
                myDollController.UpdateHeldPropStatus(side.left, false, isPropUnpurchased);
            }
            else if (thisArm == side.right)
            {
                myDollController.UpdateHeldPropStatus(side.right, false, isPropUnpurchased);
            }

        }


    }
}
