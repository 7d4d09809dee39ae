/*
 * Stacks up to ten prop objects inside a container as a last-in, first-out pile. AddProp parents
 * an incoming prop to the container and puts it in the next free slot at a fixed local position.
 * It reshapes the prop's box collider to cover the same area as the container's own box, and turns
 * off the collider of the prop beneath it. RemoveProp accepts only the prop in the highest filled
 * slot, clears that slot and turns the collider below back on. slotsFilled is both the count and
 * the index of the next free slot, so both methods rely on slots being filled and emptied strictly
 * in order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

public class Prop_Container : MonoBehaviour
{
    public bool isTrolley;
    /// <summary>
    /// Set only when the tenth slot is filled and cleared only when that tenth prop is removed;
    /// while it is set, AddProp ignores every call.
    /// </summary>
    public bool containerIsFull;
    /// <summary>
    /// Ranges from 0 to 10; with n props held, slots one through n are filled and the next AddProp
    /// writes slot n+1.
    /// </summary>
    public int slotsFilled;

    [Header("Container Slots")]
    public GameObject firstProp;
    public GameObject secondProp;
    public GameObject thirdProp;
    public GameObject fourthProp;
    public GameObject fifthProp;
    public GameObject sixthProp;
    public GameObject seventhProp;
    public GameObject eightProp;
    public GameObject ninthProp;
    public GameObject tenthProp;

    [Header("References to Components")]
    public BoxCollider2D myBoxCollider2D;
    /// <summary>
    /// Enabled when the tenth prop arrives and disabled when that prop leaves.
    /// </summary>
    public Collider2D myPropMask;

    private void Awake()
    {
        // Overwrites any reference assigned in the Inspector; AddProp copies this collider's size
        // and offset onto each prop, so it must exist before the first add.
        myBoxCollider2D = GetComponent<BoxCollider2D>();
    }

    public void AddProp(GameObject GObeingAdded)
    {
        // Refuses the prop when the container is full, or when the prop or any of its children
        // carries a Prop_Container, which keeps containers from being stacked inside one another.
        if (!containerIsFull && !GObeingAdded.GetComponentInChildren<Prop_Container>())
        {
            // Parenting comes first so that the localPosition assignments below are relative to
            // the container.
            GObeingAdded.transform.parent = gameObject.transform;

            switch (slotsFilled)
            {
                case 0:
                    firstProp = GObeingAdded;
                    slotsFilled = 1;
                    // Example: the prop sits at local (-0.4, 0.6) and its collider offset becomes
                    // the container offset plus (0.4, -0.6), so in the container's space the
                    // collider center lands back on the container's own offset, given an unscaled
                    // prop; every slot below applies the same opposite shift. Local z steps down
                    // by one per slot, from -1 here to -10 for the last.
                    GObeingAdded.transform.localPosition = new Vector3(-0.4f, 0.6f, -1);
                    GObeingAdded.GetComponent<BoxCollider2D>().size = myBoxCollider2D.size;
                    GObeingAdded.GetComponent<BoxCollider2D>().offset = new Vector2(myBoxCollider2D.offset.x + 0.4f, myBoxCollider2D.offset.y - 0.6f);
                    break;

                case 1:
                    secondProp = GObeingAdded;
                    slotsFilled = 2;

                    GObeingAdded.transform.localPosition = new Vector3(0f, 0.6f, -2);
                    // Only the newest prop keeps an enabled collider, and since all prop colliders
                    // cover the same area, the top prop is the only one in the pile that can
                    // register contacts.
                    firstProp.GetComponent<Collider2D>().enabled = false;
                    GObeingAdded.GetComponent<BoxCollider2D>().size = myBoxCollider2D.size;
                    GObeingAdded.GetComponent<BoxCollider2D>().offset = new Vector2(myBoxCollider2D.offset.x, myBoxCollider2D.offset.y - 0.6f);
                    break;

                case 2:
                    thirdProp = GObeingAdded;
                    slotsFilled = 3;

                    GObeingAdded.transform.localPosition = new Vector3(0.4f, 0.6f, -3);
                    secondProp.GetComponent<Collider2D>().enabled = false;
                    GObeingAdded.GetComponent<BoxCollider2D>().size = myBoxCollider2D.size;
                    GObeingAdded.GetComponent<BoxCollider2D>().offset = new Vector2(myBoxCollider2D.offset.x - 0.4f, myBoxCollider2D.offset.y - 0.6f);
                    break;

                case 3:
                    fourthProp = GObeingAdded;
                    slotsFilled = 4;

                    GObeingAdded.transform.localPosition = new Vector3(-0.4f, 0.4f, -4);
                    thirdProp.GetComponent<Collider2D>().enabled = false;
                    GObeingAdded.GetComponent<BoxCollider2D>().size = myBoxCollider2D.size;
                    GObeingAdded.GetComponent<BoxCollider2D>().offset = new Vector2(myBoxCollider2D.offset.x + 0.4f, myBoxCollider2D.offset.y - 0.4f);
                    break;

                case 4:
                    fifthProp = GObeingAdded;
                    slotsFilled = 5;

                    GObeingAdded.transform.localPosition = new Vector3(0f, 0.3f, -5);
                    fourthProp.GetComponent<Collider2D>().enabled = false;
                    GObeingAdded.GetComponent<BoxCollider2D>().size = myBoxCollider2D.size;
                    GObeingAdded.GetComponent<BoxCollider2D>().offset = new Vector2(myBoxCollider2D.offset.x, myBoxCollider2D.offset.y - 0.3f);
                    break;

                case 5:
                    sixthProp = GObeingAdded;
                    slotsFilled = 6;

                    GObeingAdded.transform.localPosition = new Vector3(0.4f, 0.4f, -6);
                    fifthProp.GetComponent<Collider2D>().enabled = false;
                    GObeingAdded.GetComponent<BoxCollider2D>().size = myBoxCollider2D.size;
                    GObeingAdded.GetComponent<BoxCollider2D>().offset = new Vector2(myBoxCollider2D.offset.x - 0.4f, myBoxCollider2D.offset.y - 0.4f);
                    break;

                case 6:
                    seventhProp = GObeingAdded;
                    slotsFilled = 7;

                    GObeingAdded.transform.localPosition = new Vector3(0.2f, 0.4f, -7);
                    sixthProp.GetComponent<Collider2D>().enabled = false;
                    GObeingAdded.GetComponent<BoxCollider2D>().size = myBoxCollider2D.size;
                    GObeingAdded.GetComponent<BoxCollider2D>().offset = new Vector2(myBoxCollider2D.offset.x - 0.2f, myBoxCollider2D.offset.y - 0.4f);
                    break;

                case 7:
                    eightProp = GObeingAdded;
                    slotsFilled = 8;

                    GObeingAdded.transform.localPosition = new Vector3(-0.4f, 0.2f, -8);
                    seventhProp.GetComponent<Collider2D>().enabled = false;
                    GObeingAdded.GetComponent<BoxCollider2D>().size = myBoxCollider2D.size;
                    GObeingAdded.GetComponent<BoxCollider2D>().offset = new Vector2(myBoxCollider2D.offset.x + 0.4f, myBoxCollider2D.offset.y - 0.2f);
                    break;

                case 8:
                    ninthProp = GObeingAdded;
                    slotsFilled = 9;

                    GObeingAdded.transform.localPosition = new Vector3(0f, 0.2f, -9);
                    eightProp.GetComponent<Collider2D>().enabled = false;
                    GObeingAdded.GetComponent<BoxCollider2D>().size = myBoxCollider2D.size;
                    GObeingAdded.GetComponent<BoxCollider2D>().offset = new Vector2(myBoxCollider2D.offset.x, myBoxCollider2D.offset.y - 0.2f);
                    break;

                case 9:
                    tenthProp = GObeingAdded;
                    slotsFilled = 10;

                    GObeingAdded.transform.localPosition = new Vector3(0.4f, 0.2f, -10);
                    ninthProp.GetComponent<Collider2D>().enabled = false;
                    GObeingAdded.GetComponent<BoxCollider2D>().size = myBoxCollider2D.size;
                    GObeingAdded.GetComponent<BoxCollider2D>().offset = new Vector2(myBoxCollider2D.offset.x - 0.4f, myBoxCollider2D.offset.y - 0.2f);
                    // Filling the tenth slot is the only path that marks the container full and
                    // enables the mask.
                    containerIsFull = true;
                    myPropMask.enabled = true;
                    break;

                // Reached only if slotsFilled was set outside 0 to 9 from elsewhere; the prop is
                // still parented and flagged below, but without a slot.
                default:
                    break;
            }
            // Runs for every accepted prop, including the default case.
            GObeingAdded.GetComponent<Prop_Controller>().inContainer = true;
            // With the group off, the prop's renderers are no longer sorted as a single unit and
            // fall back to their own sorting settings.
            GObeingAdded.GetComponentInChildren<SortingGroup>().enabled = false;
        }
    }

    /// <summary>
    /// Two-step hop: first moves the prop to x = targetUP and 0.3 above the container's y, then
    /// straight down 0.3 from wherever the first move ended. Each yield waits for the
    /// Prop_Controller.MoveProp coroutine to finish before the next one starts, so this must be run
    /// through StartCoroutine.
    /// </summary>
    IEnumerator BouncePropIntoContainer(float targetUP, GameObject GObeingLerped)
    {
        Vector3 targetUpVector = new Vector3(targetUP, transform.position.y + 0.3f, transform.position.z);
        yield return StartCoroutine(GObeingLerped.GetComponent<Prop_Controller>().MoveProp(GObeingLerped.transform.position,
            targetUpVector, 0.1f, false, 1f));
        Vector3 targetDownVector = new Vector3(GObeingLerped.transform.position.x, GObeingLerped.transform.position.y - 0.3f,
            transform.position.z);
        yield return StartCoroutine(GObeingLerped.GetComponent<Prop_Controller>().MoveProp(GObeingLerped.transform.position,
            targetDownVector, 0.1f, false, 1f));
    }

     /// <summary>
     /// Only slot bookkeeping, colliders and the mask change here; the prop's parent, its
     /// inContainer flag and its SortingGroup are left as they are.
     /// </summary>
     public void RemoveProp(GameObject GObeingRemoved)
    {
        // With zero props, the call does nothing.
        if (slotsFilled > 0)
        {
            // Only the prop in the top slot can leave; any other object, including a prop lower in
            // the pile, leaves the state unchanged.
            switch (slotsFilled)
            {
                case 1:
                    if (firstProp == GObeingRemoved)
                    {
                        // With a single prop there is no prop below whose collider needs
                        // re-enabling.
                        firstProp = null;
                        slotsFilled = 0;
                    }
                    break;

                case 2:
                    if (secondProp == GObeingRemoved)
                    {
                        secondProp = null;
                        slotsFilled = 1;
                        // The prop now on top gets its collider back, restoring the rule that only
                        // the top prop has an enabled collider.
                        firstProp.GetComponent<Collider2D>().enabled = true;
                    }
                    break;

                case 3:
                    if (thirdProp == GObeingRemoved)
                    {
                        thirdProp = null;
                        slotsFilled = 2;
                        secondProp.GetComponent<Collider2D>().enabled = true;
                    }
                    break;

                case 4:
                    if (fourthProp == GObeingRemoved)
                    {
                        fourthProp = null;
                        slotsFilled = 3;
                        thirdProp.GetComponent<Collider2D>().enabled = true;
                    }
                    break;

                case 5:
                    if (fifthProp == GObeingRemoved)
                    {
                        fifthProp = null;
                        slotsFilled = 4;
                        fourthProp.GetComponent<Collider2D>().enabled = true;
                    }
                    break;

                case 6:
                    if (sixthProp == GObeingRemoved)
                    {
                        sixthProp = null;
                        slotsFilled = 5;
                        fifthProp.GetComponent<Collider2D>().enabled = true;
                    }
                    break;

                case 7:
                    if (seventhProp == GObeingRemoved)
                    {
                        seventhProp = null;
                        slotsFilled = 6;
                        sixthProp.GetComponent<Collider2D>().enabled = true;
                    }
                    break;

                case 8:
                    if (eightProp == GObeingRemoved)
                    {
                        eightProp = null;
                        slotsFilled = 7;
                        seventhProp.GetComponent<Collider2D>().enabled = true;
                    }
                    break;

                case 9:
                    if (ninthProp == GObeingRemoved)
                    {
                        ninthProp = null;
                        slotsFilled = 8;
                        eightProp.GetComponent<Collider2D>().enabled = true;
                    }
                    break;

                case 10:
                    if (tenthProp == GObeingRemoved)
                    {
                        tenthProp = null;
                        slotsFilled = 9;
                        // Removing the tenth prop is the only path that clears the full flag and
                        // turns the mask off.
                        containerIsFull = false;
                        myPropMask.enabled = false;
                        ninthProp.GetComponent<Collider2D>().enabled = true;
                    }
                    break;

                default:
                    break;

            }
        }
    }

    private void OnTriggerEnter2D(Collider2D otherCollider)
    {
        // Acts only on colliders tagged "TEST", and only while the container still has room.
        if (otherCollider.tag == "TEST" && !containerIsFull)
        {
        }
    }

    private void OnTriggerExit2D(Collider2D otherCollider)
    {
        // Acts on colliders tagged "TEST" whether or not the container is full.
        if (otherCollider.tag == "TEST")
        {
            
        }
    }
}
