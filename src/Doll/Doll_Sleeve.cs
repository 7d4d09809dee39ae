/*
 * Sets a sleeve sprite for a costume index, choosing the straight- or bent-arm list from the arm's
 * state and recording the index on Doll_Arm.
 */
using System.Collections.Generic;
using UnityEngine;

public class Doll_Sleeve : MonoBehaviour {
    [Header("Reference to Components")]
    public Doll_Arm myArm;
    public SpriteRenderer mySpriteRenderer;

    [Header("Outfit Lists")]
    public List<Sprite> OutfitListForStraightArm;
    public List<Sprite> OutfitListForBentArm;

    public void ChangeArmOutfit (int toCostumeIndex)
    {
        if (!myArm.armIsBent) {
            // Both lists take the same index, so they must share order and length; an index out of
            // range throws.
            mySpriteRenderer.sprite = OutfitListForStraightArm[toCostumeIndex];
            myArm.currentOutfitIndex = toCostumeIndex;

        }
        else if (myArm.armIsBent) {
            mySpriteRenderer.sprite = OutfitListForBentArm[toCostumeIndex];
            myArm.currentOutfitIndex = toCostumeIndex;
        }
    }

}
