/*
 * Holds up to three food props stacked on a plate, each in a fixed slot, and lets only the top one
 * be picked up. AddFoodProp fills the first, second and third slots in order. RemoveFoodProp
 * accepts only the most recently added prop, so items come off in reverse order. slotsFilled
 * counts occupied slots, and plateIsFull is set when it reaches three.
 */
using UnityEngine;

public class XMAS_Plate : MonoBehaviour {
    public bool plateIsFull;
    public BoxCollider2D myBoxCollider2D;
    public Vector3 FoodPosition;

    [Header("Container Slots")]
    public GameObject firstProp;
    public GameObject secondProp;
    public GameObject thirdProp;

    public int slotsFilled;

	// Use this for initialization
	void Awake () {
        myBoxCollider2D = GetComponent<BoxCollider2D>();
        FoodPosition = new Vector3(0, 0.2f);
	}
    public void AddFoodProp(GameObject GObeingAdded)
    {
        // Props arriving while the plate is full, or without the Food tag, are ignored entirely.
        if(plateIsFull == false)
        {
            if (GObeingAdded.tag == "Food")
            {
                GObeingAdded.transform.parent = gameObject.transform;

                switch (slotsFilled)
                {
                    case 0:
                        firstProp = GObeingAdded;
                        slotsFilled = 1;
                        // Each slot has its own local offset, with z of -1, -2 and -3 for the
                        // first, second and third slots.
                        GObeingAdded.transform.localPosition = new Vector3(-0.2f, 0.12f, -1);
                        break;

                    case 1:
                        secondProp = GObeingAdded;
                        slotsFilled = 2;
                        GObeingAdded.transform.localPosition = new Vector3(0.21f, 0.12f, -2);
                        // Disabling the collider of the prop underneath leaves only the newest,
                        // topmost prop touchable.
                        firstProp.GetComponent<Collider2D>().enabled = false;
                        break;

                    case 2:
                        thirdProp = GObeingAdded;
                        slotsFilled = 3;
                        GObeingAdded.transform.localPosition = new Vector3(0f, 0.12f, -3);
                        secondProp.GetComponent<Collider2D>().enabled = false;
                        plateIsFull = true;
                        break;
                    default:
                        break;
                }

                // The prop must carry a Prop_Controller and have a SortingGroup on itself or a
                // child; otherwise these lookups return null and the calls throw.
                GObeingAdded.GetComponent<Prop_Controller>().onPlate = true;
                GObeingAdded.GetComponentInChildren<UnityEngine.Rendering.SortingGroup>().enabled = false;

            }
        }
    }

    /// <summary>
    /// Only clears slot bookkeeping and re-enables the collider below; the prop's parent and
    /// onPlate flag are left unchanged. Any prop other than the top one is ignored, e.g. with three
    /// props on the plate, passing secondProp changes nothing.
    /// </summary>
    public void RemoveFoodProp(GameObject GObeingRemoved)
    {
        print("RemoveFoodProp");
        if (slotsFilled > 0)
        {
            switch(slotsFilled)
            {
                case 1:
                    if (firstProp == GObeingRemoved)
                    {
                        firstProp = null;
                        slotsFilled = 0;
                    }
                    break;
                case 2:

                    if (secondProp == GObeingRemoved)
                    {
                        secondProp = null;
                        slotsFilled = 1;
                        firstProp.GetComponent<Collider2D>().enabled = true;
                    }
                    break;
                case 3:
                    if (thirdProp == GObeingRemoved)
                    {
                        thirdProp = null;
                        slotsFilled = 2;
                        plateIsFull = false;
                        secondProp.GetComponent<Collider2D>().enabled = true;
                    }
                    break;
                default:
                    break;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D otherCollider)
    {
    }
    void OnTriggerExit2D(Collider2D otherCollider)
    {
        if (otherCollider.tag == "TEST")
        {
        }
    }
}
