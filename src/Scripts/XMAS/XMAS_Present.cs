/*
 * Manages one gift box slot under the tree: showing the wrapped box, unwrapping it into a gift
 * prop, and freeing the slot when the gift is taken. isAvailable is false from the moment the box
 * is revealed until RemoveGiftFromTree sets it back to true.
 */
using UnityEngine;

public class XMAS_Present : MonoBehaviour
{
    public bool isAvailable;
    public XMAS_Controller myXMASController;

    [Header("References to Gift Box Components")]
    public SpriteRenderer mySpriteRenderer;
    public BoxCollider2D myBoxCollider2D;
    public ParticleSystem GiftBoxParticleSystemPoof;
    public ParticleSystem GiftBoxParticleSystemSparkle;
    public AudioSource AudioSourceSparkle;
    public Animator myAnimator;

    [Header("References to Gift Components")]
    public ParticleSystem GiftGlow_PE;
    public ParticleSystem GiftConfetti_PE;
    public AudioSource AudioSourcePoof;
    GameObject newGift;

    public void RevealGiftBox(bool showbox)
    {
        if (showbox == true)
        {
            isAvailable = false;

            mySpriteRenderer.enabled = true;
            myBoxCollider2D.enabled = true;
            myAnimator.SetTrigger("true");
            GiftBoxParticleSystemPoof.Play();
            GiftBoxParticleSystemSparkle.Play();
            AudioSourceSparkle.Play();
        }

        else
        {
            mySpriteRenderer.enabled = false;
            myBoxCollider2D.enabled = false;
            GiftBoxParticleSystemSparkle.Stop();
            GiftConfetti_PE.Play();
            AudioSourcePoof.Play();
        }
    }

    public void UnWrapGift()
    {
        RevealGiftBox(false);
        GiftGlow_PE.Play();
        // SelectNextGift must run first, because the prefab instantiated next is read from
        // PresentList at the controller's nextPresent index.
        myXMASController.SelectNextGift();
        newGift = Instantiate(myXMASController.PresentList[myXMASController.nextPresent], transform.position, Quaternion.identity);
        // The new gift keeps a reference to this slot's object in its Prop_Controller.
        newGift.GetComponent<Prop_Controller>().presentSlot = this.gameObject;

    }

    public void RemoveGiftFromTree()
    {
        GiftGlow_PE.Stop();
        isAvailable = true;
        // Marks the slot free again and tells the controller through CheckBoxAvailable(false).
        myXMASController.CheckBoxAvailable(false);
    }
}
