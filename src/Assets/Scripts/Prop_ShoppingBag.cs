/*
 * Holds up to five prop templates in fixed slots and releases them as new instances at the bag's
 * position.
 */
using UnityEngine;

public class Prop_ShoppingBag : MonoBehaviour {

    public int itemCount;
    
    [Header("Contents of Bag")]
    public GameObject item01;
    public GameObject item02;
    public GameObject item03;
    public GameObject item04;
    public GameObject item05;

    public void RemoveItemsFromBag () {
        // Empty slots are skipped, and each filled slot spawns a copy with no rotation; the bag
        // then deactivates itself. itemCount and the slots keep their values.
        if (item01 != null) {
            Instantiate(item01, transform.position, Quaternion.identity);
        }
        if (item02 != null) {
            Instantiate(item02, transform.position, Quaternion.identity);
        }
        if (item03 != null) {
            Instantiate(item03, transform.position, Quaternion.identity);
        }
        if (item04 != null) {
            Instantiate(item04, transform.position, Quaternion.identity);
        }
        if (item05 != null) {
            Instantiate(item05, transform.position, Quaternion.identity);
        }
        gameObject.SetActive(false);
    }


    public void AddItemToBag(GameObject newProp) {
        // itemCount picks the next free slot: with itemCount 2 the prop goes into item03 and the
        // count becomes 3. At 5 the prop is not stored and a message is logged; any other value
        // does nothing.
        switch (itemCount) {
            case 0:
                item01 = newProp;
                itemCount++;
                break;
            case 1:
                item02 = newProp;
                itemCount++;
                break;
            case 2:
                item03 = newProp;
                itemCount++;
                break;
            case 3:
                item04 = newProp;
                itemCount++;
                break;
            case 4:
                item05 = newProp;
                itemCount++;
                break;
            case 5:
                Debug.Log("Problem inside : Prop_ShoppingBag");
                break;
            default:
                break;
        }
    }

    
} //END SCRIPT
