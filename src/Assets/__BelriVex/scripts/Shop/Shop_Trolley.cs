/*
 * Lets a doll pick up and push a trolley prop. While the prop is selected, touching a collider
 * tagged DollBody records that doll. CheckIfTrolleyBeingHeld then checks the doll's paws; if both
 * are empty, it moves the trolley's parent under the doll at pushedPosition, shows the held handle
 * sprite and tells the doll it is pushing. UpdateAppearance restores the unheld sprite and tells
 * the recorded doll it has stopped pushing.
 */
using UnityEngine;

public class Shop_Trolley : MonoBehaviour {

    public bool touchingADoll;

	public Collider2D colliderOnDoll;

	public SpriteRenderer HandleBarRenderer;

    public Sprite heldHandleBarSprite;
    public Sprite unheldHandleBarSprite;

	public Vector3 pushedPosition;

	public UnityEngine.Rendering.SortingGroup mySortingGroup;


	public void CheckIfTrolleyBeingHeld()
    {
        if (touchingADoll)
        {
            // Both paws must be free; a doll holding any prop leaves the trolley where it is.
            if (colliderOnDoll.GetComponentInParent<Doll_Controller>().holdingPropInLeftPaw == false && colliderOnDoll.GetComponentInParent<Doll_Controller>().holdingPropInRightPaw == false)
            {

                // The trolley's parent, not the trolley itself, is moved under the doll, and
                // pushedPosition is applied to that parent in the doll's local space.
                gameObject.transform.parent.parent = colliderOnDoll.transform.parent; // Parents The Trolley to the Char_Doll
                transform.parent.localPosition = pushedPosition;

                HandleBarRenderer.sprite = heldHandleBarSprite;

                colliderOnDoll.GetComponentInParent<Doll_Controller>().PushTrolley(true);

            }
        }
        else
        {
            colliderOnDoll = null;
        }
    }

    public void UpdateAppearance()
    {
        HandleBarRenderer.sprite = unheldHandleBarSprite;

        if (colliderOnDoll)
        {
        colliderOnDoll.GetComponentInParent<Doll_Controller>().PushTrolley(false);
        }
    }


    void OnTriggerEnter2D(Collider2D otherCollider)
    {

        if (GetComponentInParent<Prop_Controller>().isSelected)
        {
            if (otherCollider.tag == "DollBody" && transform.parent.parent == GetComponentInParent<Prop_Controller>().Props)
            {
                touchingADoll = true;

                // Only the first doll touched is kept, so a second doll brushing past does not
                // take over the trolley.
                if (!colliderOnDoll)
                {
                colliderOnDoll = otherCollider;
                }
            }
        }
    }

    void OnTriggerExit2D(Collider2D otherCollider)
    {

        // Once the trolley hangs under a doll its grandparent is no longer Props, so exit events
        // are ignored and the doll link survives while pushing.
        if (transform.parent.parent == GetComponentInParent<Prop_Controller>().Props)
        {
            if (otherCollider.tag == "DollBody" && colliderOnDoll && (otherCollider.gameObject == colliderOnDoll.gameObject))
            {
                colliderOnDoll = null;
                touchingADoll = false;
            }
        }
    }
}
