/*
 * Swaps a costume prop between folded, unfolded and crumpled looks, and trades outfits with a doll
 * it is dropped on. Trigger callbacks record the doll being overlapped and the outfit that doll
 * wore when the overlap began. When the touch ends, OnTouchEnded either restores the resting
 * sprite or, over a doll, gives the doll this outfit and turns the prop into a crumpled copy of
 * the doll's previous one.
 */
using UnityEngine;
using System.Collections.Generic;

public class Prop_Costume : MonoBehaviour {

    [Header("Costume Information")]
    public int costumeOutfitIndex;
    public bool isFolded = true;
    public bool touchingADoll;
    public bool isStacked;

    [Header("References to Components")]
    public SpriteRenderer mySpriteRenderer;
    public Rigidbody2D myRigidbody2D;
    public Prop_Controller myPropController;
    public Prop_Stackable myPropStack;

    [Header("Doll Collision Information")]
    public int dollOutfitIndex;
    public bool dollIsStanding;
    public float dollFloorY;
    public Collider2D colliderOnDoll;

    [Header("Outfit Lists")]
    public List<Sprite> foldedOutfitList;
    public List<Sprite> unfoldedOutfitList;

    [Header("Crumpled Outfit Settings")]
    public List<Color> crumpledOutfitColors;
    public Sprite crumpledOutfitSprite;
    public Color crumpledOutfitColor;

    /// <summary>
    /// Indexes foldedOutfitList by costumeOutfitIndex, so the list needs an entry at that index
    /// before the first frame.
    /// </summary>
    void Start () {
        mySpriteRenderer.sprite = foldedOutfitList[costumeOutfitIndex];
    }

    public void OnTouchBegan() {
        // A prop with another prop stacked on it keeps its current sprite and tint while touched.
        if (myPropStack.hasStackedProp == false)
        {
            mySpriteRenderer.sprite = unfoldedOutfitList[costumeOutfitIndex];
            mySpriteRenderer.color = Color.white;
        }
    }

    public void OnTouchEnded() {
        if (touchingADoll == false) {
            if (isFolded == true)
            {
                mySpriteRenderer.sprite = foldedOutfitList[costumeOutfitIndex];
            } else {
                mySpriteRenderer.sprite = crumpledOutfitSprite;
                mySpriteRenderer.color = crumpledOutfitColor;
            }
        } else if (touchingADoll == true) {
            // Example: dropping costume 2 on a doll that wore outfit 5 makes the doll wear 2, and
            // this prop becomes crumpled outfit 5, tinted with crumpledOutfitColors[5].
            colliderOnDoll.GetComponent<Doll_Body>().ChangeBodyOutfit(costumeOutfitIndex);
            dollIsStanding = colliderOnDoll.GetComponent<Doll_Body>().isStandingOnFloor;
            dollFloorY = colliderOnDoll.GetComponent<Doll_Body>().floorYposition;
            ChangeCostumeProp(dollOutfitIndex);
        }
    }

    void ChangeCostumeProp (int indexOfCostumeToSwitchTo) {
        isFolded = false;
        costumeOutfitIndex = indexOfCostumeToSwitchTo;
        mySpriteRenderer.sprite = crumpledOutfitSprite;
        crumpledOutfitColor = crumpledOutfitColors[indexOfCostumeToSwitchTo];
        // Alpha is forced to fully opaque whatever the list entry holds.
        crumpledOutfitColor.a = 1f;
        mySpriteRenderer.color = crumpledOutfitColor;
        DropCostumeProp();
    }

    void DropCostumeProp () {
        // Only a standing doll moves the prop: it lands one unit below that doll's floor Y,
        // keeping its X and Z.
        if (dollIsStanding == true) {
            transform.position = new Vector3(transform.position.x, dollFloorY - 1f, transform.position.z);
        }
    }

    void OnTriggerEnter2D(Collider2D otherCollider) {
        if (otherCollider.tag == "DollBody") {
            touchingADoll = true;
            // The outfit is read on entry, so the swap in OnTouchEnded uses what the doll wore at
            // that moment.
            dollOutfitIndex = otherCollider.GetComponent<Doll_Body>().currentOutfitIndex;
            colliderOnDoll = otherCollider;
        }
    }

    void OnTriggerExit2D(Collider2D otherCollider) {
        if (otherCollider.tag == "DollBody") {
            // Only the flag is cleared; colliderOnDoll and dollOutfitIndex keep the last doll's
            // values.
            touchingADoll = false;
        }
    }


    public void WashCostume () {
        mySpriteRenderer.sprite = foldedOutfitList[costumeOutfitIndex];
        isFolded = true;
    }

} //END SCRIPT
