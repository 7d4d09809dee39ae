/*
 * Shows a plate as clean or dirty and tracks which food or other plate overlaps it through trigger
 * callbacks.
 */
using UnityEngine;

public class Prop_Plate : MonoBehaviour {

    [Header("State Flags")]
    public bool plateIsClean;
    public bool foodOnThisPlate;
    public bool plateOnThisPlate;
    public bool isOverPlate;
    [Header("Food involved in collision")]
    public GameObject foodReference;
    [Header("Plate involved in collision")]
    public GameObject plateReference;

    [Header("Reference to Components")]
    public SpriteRenderer mySpriteRenderer;
    [Header("Plate Images")]
	public Sprite CleanPlate;
    public Sprite DirtyPlate;

    private  Prop_Controller myPropController;

	void Awake () {
        // Runs before the controller lookup, so the sprite comes from the inspector value of
        // plateIsClean.
        UpdatePlateAppearance();
        myPropController = GetComponentInParent<Prop_Controller>();
    }
    
     public void UpdatePlateAppearance () {
        if (plateIsClean == true) {
            mySpriteRenderer.sprite = CleanPlate;
        } else if (plateIsClean == false) {
            mySpriteRenderer.sprite = DirtyPlate;
        } 
    }

    void OnTriggerEnter2D(Collider2D otherCollider) {
        if (otherCollider.tag == "Food" && foodOnThisPlate == false) {
            // Food is recorded only while this plate's renderer is not on the "Selected" layer,
            // and only when foodOnThisPlate is false.
            if (mySpriteRenderer.sortingLayerName != "Selected") {
                foodReference = otherCollider.gameObject;
            }
        } else if (otherCollider.tag == "Plate") {
            isOverPlate = true;
            plateReference = otherCollider.gameObject;
        }
    }

    void OnTriggerExit2D(Collider2D otherCollider) {
        // Leaving food clears the flag only when it was set; foodReference is kept.
        if (otherCollider.tag == "Food" && foodOnThisPlate == true) {
            foodOnThisPlate = false;
        } else if (otherCollider.tag == "Plate") {
            // plateReference keeps the last plate after exit.
            isOverPlate = false;
        }
    }


} //END SCRIPT
