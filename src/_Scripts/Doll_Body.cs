using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering; //this namespace is needed for the sorting group component

/// <summary>
/// The body sprite comes from two flags, isWearingCostume and isSitting. While a costume is worn,
/// currentOutfitIndex must index both outfit lists; -1 or an index past the end throws
/// ArgumentOutOfRangeException.
/// </summary>
public class Doll_Body : MonoBehaviour {

    //used to determine when the costumes can be changed once the doll is in the trolley/walking around
    public bool isStandingOnFloor;
    //used to determine what y-coordinate to place the doll when switching back to walking
    public float floorYposition;
    public bool oneCheckBool;

    public bool isSitting;

    public bool isWearingCostume;
    public bool overBody;
    public bool trolleyCollision;

    [Header("Reference to Components")]
    public SpriteRenderer mySpriteRenderer;
    public ParticleSystem myParticleSystem;
    public AudioSource myAudioSource;
    public Doll_Controller myDollController;

    [Header("Reference to Arms and Head")]
    public GameObject myLeftArm;
    public GameObject myRightArm;
    public GameObject myHead;

    [Header("Doll's Fur")]
    public Sprite bodyFurStanding;
    public Sprite bodyFurSitting;

    [Header("Outfit Lists")]
    public List<Sprite> OutfitListForStandingOutfit;
    public List<Sprite> OutfitListForSittingOutfit;

    [Header("Outfit Index")]
    public int currentOutfitIndex;//note: -1 equals no outfit. Update to the var

    // Use this for initialization
    void Start () {
        //needed so we know what body spite to use
        isSitting = GetComponentInParent<Doll_Controller>().OnChair;

        //if wearing costume, set accordingly
        if (isWearingCostume)
        {
            //based on logic put together in ChangeOutfit(), we know what sprite to select
            if (!isSitting)
            {
                mySpriteRenderer.sprite = OutfitListForStandingOutfit[currentOutfitIndex];
            }
            else if (isSitting)
            {
                mySpriteRenderer.sprite = OutfitListForSittingOutfit[currentOutfitIndex];
            }

            //update the arm to match the outfit
            myLeftArm.GetComponentInChildren<Doll_Sleeve>().ChangeArmOutfit(currentOutfitIndex);
            myRightArm.GetComponentInChildren<Doll_Sleeve>().ChangeArmOutfit(currentOutfitIndex);

            oneCheckBool = false;
        }
        else if (!isWearingCostume)
        {
            //logic for "don't change doll fur texture based on being on or off floor"
            if (!isSitting)
            {
                mySpriteRenderer.sprite = bodyFurStanding;
                isWearingCostume = false;
            }
            else if (isSitting)
            {
                mySpriteRenderer.sprite = bodyFurSitting;
                isWearingCostume = false;
            }

            //tell the arms they need to perform their logic
            myLeftArm.GetComponent<Doll_Arm>().RemoveArmOutfit();
            myRightArm.GetComponent<Doll_Arm>().RemoveArmOutfit();
        }

    }

    /// <summary>
    /// Always clears isStandingOnFloor, even when hasBeenSeated is false.
    /// </summary>
    public void DollHasBeenSeated(bool hasBeenSeated)
    {
        isSitting = hasBeenSeated;
        isStandingOnFloor = false;

        //call styling logic all in one
        if(isWearingCostume)
        {
            //based on logic put together in ChangeOutfit(), we know what sprite to select
            if (isSitting)
            {
                mySpriteRenderer.sprite = OutfitListForSittingOutfit[currentOutfitIndex];
            }
            else
            {
                mySpriteRenderer.sprite = OutfitListForStandingOutfit[currentOutfitIndex];
            }

            //update the arm to match the outfit
            myLeftArm.GetComponentInChildren<Doll_Sleeve>().ChangeArmOutfit(currentOutfitIndex);
            myRightArm.GetComponentInChildren<Doll_Sleeve>().ChangeArmOutfit(currentOutfitIndex);
        }
        else if(!isWearingCostume)
        {
            if (isSitting)
            {
                mySpriteRenderer.sprite = bodyFurSitting;
            }
            else
            {
                mySpriteRenderer.sprite = bodyFurStanding;
            }

            //tell the arms they need to perform their logic
            myLeftArm.GetComponent<Doll_Arm>().RemoveArmOutfit();
            myRightArm.GetComponent<Doll_Arm>().RemoveArmOutfit();
        }

    }

    //NOTE: can place an object right on its head to do intended task. can place objects over costumes with no logic
    void OnTriggerEnter2D(Collider2D otherCollider)
    {
        
        // These flags are plain booleans, not counts: with two overlapping costumes, leaving one
        // clears overBody while the other still overlaps.
        if (otherCollider.tag == "Costume")
        {
            overBody = true;
        }
        else if (otherCollider.tag == "Trolley")
        {
            trolleyCollision = true;
        }

    } // end trigger enter

    void OnTriggerExit2D(Collider2D otherCollider)
    {
        if (otherCollider.tag == "Costume")
        {
           overBody = false;
        }
        else if (otherCollider.tag == "Trolley")
        {
            trolleyCollision = false;
        }
    }//end trigger exit

    /// <summary>
    /// Does not set isWearingCostume; the caller has to. Effects and the eating animation play
    /// before the lookup, so a bad index still plays them.
    /// </summary>
    public void ChangeBodyOutfit(int toCostumeIndex)
    {

        //PB affect when observing costume
        myParticleSystem.Play();
        myAudioSource.Play();

        myHead.GetComponent<Doll_Head>().JustEaten();//give the eating animation to the doll

        if (!isSitting)
        {
            mySpriteRenderer.sprite = OutfitListForStandingOutfit[toCostumeIndex];
            // Stored only after the lookup succeeds, so an out-of-range index throws and keeps the
            // old value.
            currentOutfitIndex = toCostumeIndex;
        }
        else if(isSitting)
        {
            mySpriteRenderer.sprite = OutfitListForSittingOutfit[toCostumeIndex];
            currentOutfitIndex = toCostumeIndex;
        }

        //change the sleeve type
        myLeftArm.GetComponentInChildren<Doll_Sleeve>().ChangeArmOutfit(currentOutfitIndex);
        myRightArm.GetComponentInChildren<Doll_Sleeve>().ChangeArmOutfit(currentOutfitIndex);

    }

    /// <summary>
    /// Leaves currentOutfitIndex and isWearingCostume unchanged and plays particles only, with no
    /// sound.
    /// </summary>
    public void RemoveBodyOutfit()
    {

        //PB removal
        myParticleSystem.Play();

        if (!isSitting)
        {
            mySpriteRenderer.sprite = bodyFurStanding;//always reset the body to the default fur
        }
        else if (isSitting)
        {
            mySpriteRenderer.sprite = bodyFurSitting;//always reset the body to the default fur
        }

        //tell the arm to put the default fur upon itself
        myLeftArm.GetComponent<Doll_Arm>().RemoveArmOutfit();
        myRightArm.GetComponent<Doll_Arm>().RemoveArmOutfit();
    }

}
