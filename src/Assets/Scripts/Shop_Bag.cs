/*
 * Counts items put in a shop bag, switches the bag to its full sprite with the back hidden, and
 * shows a button.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop_Bag : MonoBehaviour {

    public int itemCount;
    public GameObject myButton;
    public GameObject BackOfBag;

    public SpriteRenderer mySpriteRenderer;
    public Sprite emptyBag;
    public Sprite fullBag;
    

    public void increaseContentCount () {
        itemCount++;
    }

    public void BagIsFull () {
        mySpriteRenderer.sprite = fullBag;
        BackOfBag.SetActive(false);
    }

    public void EnableAdView () {
        myButton.SetActive(true);
    }

} //END SCRIPT
