/*
 * Lets one prop sit on top of another. Trigger callbacks remember a base that allows stacking and
 * is free. StackProp then either moves this prop's grandparent under the base's grandparent at the
 * stacked position, or detaches it to the scene root. The base's hasStackedProp marks it occupied,
 * and this prop's SortingGroup is disabled while stacked.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class Prop_Stackable : MonoBehaviour {

    [Header("Permissions")]
    public bool canBeStackedOn = false;
    public bool canStackOnOtherProps = false;
    [Header("Status")]
    public bool overProp;
    public bool isStacked;
    public bool hasStackedProp;

    [Header("Gameobject References")]
    public GameObject otherPropGO;
    public GameObject lastPropGO;
    public Prop_Controller myPropController;

    [Header("Offsets")]
    public Vector3 myStackOffset;
    public Vector3 otherPropStackOffset;
    private Vector3 stackPosition;

    private SortingGroup mySortingGroup;

    
    void Awake() {
        mySortingGroup = GetComponentInParent<SortingGroup>();
    }

    void OnTriggerEnter2D(Collider2D col) {
        // Only an unstacked prop that may stack looks for a base. The base's Prop_Stackable is
        // found on the collider or its parents, and it must allow stacking and be empty.
        if (isStacked == false) {
            if (canStackOnOtherProps == true) {
                if (col.gameObject.GetComponentInParent<Prop_Stackable>()) {
                    if (col.gameObject.GetComponentInParent<Prop_Stackable>().canBeStackedOn == true) {
                        if (col.gameObject.GetComponentInParent<Prop_Stackable>().hasStackedProp == false) {
                            overProp = true;
                            otherPropGO = col.gameObject;
                        }
                    }
                }
            }
        }
    }

    void OnTriggerExit2D(Collider2D col) {
        if (col.gameObject == otherPropGO) {
            // Leaving the base counts only while this prop is selected; it then frees the base and
            // re-enables sorting.
            if (myPropController.isSelected == true) {
                overProp = false;
                otherPropGO.GetComponentInParent<Prop_Stackable>().hasStackedProp = false;
                otherPropGO = null;
                mySortingGroup.enabled = true;
            }
        }
    }


    public void StackProp() {
        if (canStackOnOtherProps == true) {
            // Over a base, a stacked prop is re-childed whether or not it is the base it sat on
            // last; away from any base it is detached either way.
            if (isStacked == true) {
                if (overProp == false) {
                    transform.parent.parent.parent = null;
                    isStacked = false;
                    mySortingGroup.enabled = true;
                } else if (overProp == true) {
                    otherPropGO.GetComponentInParent<Prop_Stackable>().hasStackedProp = true;
                    if (otherPropGO == lastPropGO) {
                        ChildThisProp();
                    } else if (overProp == true && otherPropGO != lastPropGO) {
                        ChildThisProp();
                    }
                }
            } else if (overProp == true) {
                if (otherPropGO) {
                    otherPropGO.GetComponentInParent<Prop_Stackable>().hasStackedProp = true;
                    ChildThisProp();
                }
            } else if (overProp == false) {
                transform.parent.parent.parent = null;
                isStacked = false;
                mySortingGroup.enabled = true;
            }
        }
    }


    public void UnStackProp() {
        if (isStacked == true) {
            if (otherPropGO != null) {
                otherPropGO.GetComponentInParent<Prop_Stackable>().hasStackedProp = false;
                transform.parent.parent.parent = null;
                isStacked = false;
                mySortingGroup.enabled = true;
            }
        }
    }
    

    void CalculateStackingOffset() {
        // Example: a base collider at (0, 1, 0), a base otherPropStackOffset of (0, 0.5, 0) and a
        // myStackOffset of (0, 0.2, 0) give (0, 1.7, 0).
        stackPosition = otherPropGO.transform.position + otherPropGO.GetComponentInParent<Prop_Stackable>().otherPropStackOffset + myStackOffset;
    }

    void ChildThisProp () {
        // This prop's grandparent becomes a child of the base's grandparent and is then moved to
        // the stacked position, so the whole prop follows the base.
        transform.parent.parent.parent = otherPropGO.transform.parent.parent;
        CalculateStackingOffset();
        transform.parent.parent.position = stackPosition;
        isStacked = true;
        lastPropGO = otherPropGO;
        mySortingGroup.enabled = false;
    }


} //END SCRIPT
