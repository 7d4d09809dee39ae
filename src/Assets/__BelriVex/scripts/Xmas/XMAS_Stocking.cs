/*
 * Enables the first SpriteRenderer on this object or its children when selected.
 */
using UnityEngine;

public class XMAS_Stocking : MonoBehaviour {

    public void OnSelect()
    {
        GetComponentInChildren<SpriteRenderer>().enabled = true;
    }


}
