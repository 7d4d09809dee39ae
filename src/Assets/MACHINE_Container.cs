/*
 * Keeps up to five props stacked in this washing machine and mirrors every slot and the fill count
 * into PERSISTENCE, so the contents survive a scene reload. Awake restores that state, which means
 * PERSISTENCE.instance must exist before this object wakes. AddProp fills the next free slot.
 * RemoveProp takes back only the topmost prop, so the slots behave like a stack. Only the top prop
 * keeps an enabled collider, and WashProps calls WashCostume on every filled slot that holds a
 * costume.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class MACHINE_Container : MonoBehaviour
{

    public bool isTrolley;
    /// <summary>
    /// Derived from slotsFilled, so it is true exactly when all five slots are taken. AddProp
    /// refuses new props while it is set, and RemoveProp clears it when the fifth prop leaves.
    /// </summary>
    public bool containerIsFull;
    /// <summary>
    /// Ranges from 0 to 5 and doubles as a stack pointer: the next prop goes into slot slotsFilled
    /// + 1, and only the prop in slot slotsFilled can be removed.
    /// </summary>
    public int slotsFilled;

    /// <summary>
    /// Filled strictly in order from first to fifth. An empty slot above the fill count is null.
    /// </summary>
    [Header("Container Slots")]
    public GameObject firstProp;
    public GameObject secondProp;
    public GameObject thirdProp;
    public GameObject fourthProp;
    public GameObject fifthProp;

    [Header("References to Components")]
    public BoxCollider2D myBoxCollider2D;
    public Collider2D myPropMask;

    /// <summary>
    /// Registers this object with PERSISTENCE and copies the stored slots back in. This is what
    /// keeps the container's state after a scene change.
    /// </summary>
    void Awake()
    {
        // make sure the persistence culling object is for this washing machine
        PERSISTENCE.instance.WashingMachine = this.gameObject;

        // set to myself
        myBoxCollider2D = GetComponent<BoxCollider2D>();
  
        // set from persistence
        slotsFilled = PERSISTENCE.instance.slotsFilled;
        // Recomputed here rather than persisted. A restored count of 5 marks the container full,
        // and any other count leaves it open.
        containerIsFull = slotsFilled == 5;
        firstProp = PERSISTENCE.instance.firstProp;
        secondProp = PERSISTENCE.instance.secondProp;
        thirdProp = PERSISTENCE.instance.thirdProp;
        fourthProp = PERSISTENCE.instance.fourthProp;
        fifthProp = PERSISTENCE.instance.fifthProp;
    }


    /// <summary>
    /// Stacks a prop into the next slot. The prop must carry a Rigidbody2D, a BoxCollider2D, a
    /// Prop_Controller and a child SortingGroup, or the calls below throw.
    /// </summary>
    public void AddProp(GameObject GObeingAdded)
    {
        // GetComponentInChildren also checks the object itself, so any prop that is or holds a
        // Prop_Container is rejected, and so is every prop once the container is full.
        if (containerIsFull == false && !GObeingAdded.GetComponentInChildren<Prop_Container>()) // if container is not full
        {
            // point rigidbody to kinematic
            GObeingAdded.GetComponent<Rigidbody2D>().isKinematic = true;
            // set velocity to zero
            GObeingAdded.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            // fiddle with the box collider and set slots filled
            switch (slotsFilled)
            {
                // Each case copies the container's collider size onto the prop and shifts its
                // offset by +0.4, 0 or -0.4 on x and by +1 on y, so stacked props alternate
                // sideways.
                case 0:
                    {
                        firstProp = GObeingAdded;
                        PERSISTENCE.instance.firstProp = GObeingAdded;
                        slotsFilled = 1;
                        PERSISTENCE.instance.slotsFilled = 1;
                        // The local z drops by one per slot, from -1 in slot one to -5 in slot
                        // five, while x alternates between 66.2, 66.6 and 67.
                        GObeingAdded.transform.localPosition = new Vector3(66.2f, -2.8f, -1f);
                        GObeingAdded.GetComponent<BoxCollider2D>().size = myBoxCollider2D.size;
                        GObeingAdded.GetComponent<BoxCollider2D>().offset = new Vector2(myBoxCollider2D.offset.x + 0.4f, myBoxCollider2D.offset.y + 1f);
                    }
                    break;

                case 1:
                    secondProp = GObeingAdded;
                    PERSISTENCE.instance.secondProp = GObeingAdded;
                    slotsFilled = 2;
                    PERSISTENCE.instance.slotsFilled = 2;
                    GObeingAdded.transform.localPosition = new Vector3(66.6f, -2.8f, -2f);
                    // Turns off the collider of the prop below, so only the newest prop can be
                    // picked up. RemoveProp turns it back on when this prop leaves.
                    firstProp.GetComponent<Collider2D>().enabled = false;
                    GObeingAdded.GetComponent<BoxCollider2D>().size = myBoxCollider2D.size;
                    GObeingAdded.GetComponent<BoxCollider2D>().offset = new Vector2(myBoxCollider2D.offset.x, myBoxCollider2D.offset.y + 1f);
                    break;

                case 2:
                    thirdProp = GObeingAdded;
                    PERSISTENCE.instance.thirdProp = GObeingAdded;
                    slotsFilled = 3;
                    PERSISTENCE.instance.slotsFilled = 3;
                    GObeingAdded.transform.localPosition = new Vector3(67f, -2.8f, -3f);
                    secondProp.GetComponent<Collider2D>().enabled = false;
                    GObeingAdded.GetComponent<BoxCollider2D>().size = myBoxCollider2D.size;
                    GObeingAdded.GetComponent<BoxCollider2D>().offset = new Vector2(myBoxCollider2D.offset.x - 0.4f, myBoxCollider2D.offset.y + 1f);
                    break;

                case 3:
                    fourthProp = GObeingAdded;
                    PERSISTENCE.instance.fourthProp = GObeingAdded;
                    slotsFilled = 4;
                    PERSISTENCE.instance.slotsFilled = 4;
                    GObeingAdded.transform.localPosition = new Vector3(66.2f, -2.8f, -4f);
                    thirdProp.GetComponent<Collider2D>().enabled = false;
                    GObeingAdded.GetComponent<BoxCollider2D>().size = myBoxCollider2D.size;
                    GObeingAdded.GetComponent<BoxCollider2D>().offset = new Vector2(myBoxCollider2D.offset.x + 0.4f, myBoxCollider2D.offset.y + 1f);
                    break;

                case 4:
                    fifthProp = GObeingAdded;
                    PERSISTENCE.instance.fifthProp = GObeingAdded;
                    slotsFilled = 5;
                    PERSISTENCE.instance.slotsFilled = 5;
                    GObeingAdded.transform.localPosition = new Vector3(66.6f, -2.8f, -5f);
                    fourthProp.GetComponent<Collider2D>().enabled = false;
                    GObeingAdded.GetComponent<BoxCollider2D>().size = myBoxCollider2D.size;
                    GObeingAdded.GetComponent<BoxCollider2D>().offset = new Vector2(myBoxCollider2D.offset.x, myBoxCollider2D.offset.y + 1f);
                    // With the fifth slot taken, later AddProp calls do nothing until RemoveProp
                    // frees the top slot.
                    containerIsFull = true;
                    break;

                // Reached only if slotsFilled is outside 0–4 while containerIsFull is false. No
                // slot is filled then, but the kinematic, velocity, inMachine and sorting-group
                // changes still apply.
                default:

                    break;
            }
            // set the in-machine flag to true
            // turn off sorting group
            GObeingAdded.GetComponent<Prop_Controller>().inMachine = true;
            // Throws if the prop has no SortingGroup on itself or a child, and the print below
            // then never runs.
            GObeingAdded.GetComponentInChildren<UnityEngine.Rendering.SortingGroup>().enabled = false;
            print("Sorting group being disabled");
        }
    }

    /// <summary>
    /// Raises the prop to x = targetUP, 0.3 above this container's y, then lowers it 0.3 from
    /// wherever it ended. Each leg takes 0.1 and waits for Prop_Controller.MoveProp to finish
    /// before the next starts.
    /// </summary>
    IEnumerator BouncePropIntoContainer(float targetUP, GameObject GObeingLerped)
    {
        Vector3 targetUpVector = new Vector3(targetUP, transform.position.y + 0.3f, transform.position.z);
        yield return StartCoroutine(GObeingLerped.GetComponent<Prop_Controller>().MoveProp(GObeingLerped.transform.position, targetUpVector, 0.1f, false, 1));
        Vector3 targetDownVector = new Vector3(GObeingLerped.transform.position.x, GObeingLerped.transform.position.y - 0.3f, transform.position.z);
        yield return StartCoroutine(GObeingLerped.GetComponent<Prop_Controller>().MoveProp(GObeingLerped.transform.position, targetDownVector, 0.1f, false, 1));
    }

    /// <summary>
    /// Pops the top prop. It succeeds only when the given object sits in slot slotsFilled, and then
    /// it clears that slot, lowers the count and re-enables the collider of the prop beneath.
    /// </summary>
    public void RemoveProp(GameObject GObeingRemoved)
    {
        print("RemoveProp is being called");
        if (slotsFilled > 0)
        {
            // Runs before the slot check, so a prop that is not on top still gets inMachine =
            // false even though the slots stay unchanged.
            GObeingRemoved.GetComponent<Prop_Controller>().inMachine = false;
            switch (slotsFilled)
            {
                case 1:
                    // With one prop there is nothing beneath it, so no collider needs re-enabling.
                    if (firstProp == GObeingRemoved)
                    {
                        firstProp = null;
                        PERSISTENCE.instance.firstProp = null;
                        slotsFilled = 0;
                        PERSISTENCE.instance.slotsFilled = 0;
                    }
                    break;
                case 2:
                    if (secondProp == GObeingRemoved)
                    {
                        secondProp = null;
                        PERSISTENCE.instance.secondProp = null;
                        slotsFilled = 1;
                        PERSISTENCE.instance.slotsFilled = 1;
                        // Restores interaction with the prop that is now on top after AddProp
                        // disabled its collider.
                        firstProp.GetComponent<Collider2D>().enabled = true;
                    }
                    break;
                case 3:
                    if (thirdProp == GObeingRemoved)
                    {
                        thirdProp = null;
                        PERSISTENCE.instance.thirdProp = null;
                        slotsFilled = 2;
                        PERSISTENCE.instance.slotsFilled = 2;
                        secondProp.GetComponent<Collider2D>().enabled = true;
                    }
                    break;
                case 4:
                    if (fourthProp == GObeingRemoved)
                    {
                        fourthProp = null;
                        PERSISTENCE.instance.fourthProp = null;
                        slotsFilled = 3;
                        PERSISTENCE.instance.slotsFilled = 3;
                        thirdProp.GetComponent<Collider2D>().enabled = true;
                    }
                    break;
                case 5:
                    if (fifthProp == GObeingRemoved)
                    {
                        fifthProp = null;
                        PERSISTENCE.instance.fifthProp = null;
                        slotsFilled = 4;
                        PERSISTENCE.instance.slotsFilled = 4;
                        fourthProp.GetComponent<Collider2D>().enabled = true;
                        // Removing the fifth prop is the only path that reopens a full container.
                        containerIsFull = false;
                    }
                    break;
                default:
                    break;

            }

        }
    }

    public void WashProps()
    {
        // Visits slots one to five in order. Each index maps to exactly one slot through the
        // switch, so empty slots are simply skipped.
        for (int a = 1; a < 6; a++)
        {
            print(a);
            switch (a)
            {
                case 1:
                    if (firstProp != null)
                    {
                        // Props without a Prop_Costume are left untouched, and only costumes react
                        // to a wash.
                        if (firstProp.GetComponent<Prop_Costume>())
                        {
                            firstProp.GetComponent<Prop_Costume>().WashCostume();
                        }
                    }
                    break;
                case 2:
                    if (secondProp != null)
                    {
                        if (secondProp.GetComponent<Prop_Costume>())
                        {
                            secondProp.GetComponent<Prop_Costume>().WashCostume();

                        }
                    }
                    break;
                case 3:
                    if (thirdProp != null)
                    {
                        if (thirdProp.GetComponent<Prop_Costume>())
                        {
                            thirdProp.GetComponent<Prop_Costume>().WashCostume();

                        }
                    }
                    break;
                case 4:
                    if (fourthProp != null)
                    {
                        if (fourthProp.GetComponent<Prop_Costume>())
                        {
                            fourthProp.GetComponent<Prop_Costume>().WashCostume();

                        }
                    }
                    break;
                case 5:
                    if (fifthProp != null)
                    {
                        if (fifthProp.GetComponent<Prop_Costume>())
                        {
                            fifthProp.GetComponent<Prop_Costume>().WashCostume();

                        }
                    }
                    break;
                default:
                    break;
            }
        }
    }

}
