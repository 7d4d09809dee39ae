/*
 * Shows a glass's liquid, lets a doll drink from it, and passes overlaps with bottles on to the
 * bottle's pouring code. Fullness and liquid colour live in the fields and are applied through
 * UpdateDrinkPropAppearance, which Awake also uses for the inspector values.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Analytics;

public class Prop_Drink : MonoBehaviour {

    [Header("To Hook Up")]
    public SpriteRenderer mySpriteRenderer;
    public SortingGroup mySortingGroup;
    public Animator myAnimator;
    public Collider2D myCollider;
    [Space(20f)]
    public bool glassIsFull;
    [Header("Colour of Liquid")]
    public Color liquidColor;

    [Header("Doll involved in collision")]
    public GameObject dollReference;

	void Awake () {
        UpdateDrinkPropAppearance(glassIsFull, liquidColor);
    }

    public void UpdateDrinkPropAppearance (bool isGlassFull, Color liquidInBottleColor) {
        glassIsFull = isGlassFull;
        if (glassIsFull == true) {
            mySpriteRenderer.enabled = true;
            liquidColor = liquidInBottleColor;
            mySpriteRenderer.color = liquidColor;
        } else if (glassIsFull == false) {
            // Only the renderer is hidden; liquidColor keeps its last value.
            mySpriteRenderer.enabled = false;
        }
    }

    public void OverMouth (Collider2D otherCollider) {
        dollReference = otherCollider.gameObject;
        // A doll drinks only from a full glass whose sorting layer is "Selected". The liquid
        // sprite stays visible until UpdateDrinkPropAppearance is called with false, as
        // Prop_DrinkController does.
        if (glassIsFull == true && mySortingGroup.sortingLayerName == "Selected") {
            myAnimator.SetTrigger("DRINK");
            glassIsFull = false;
            dollReference.GetComponentInParent<Doll_Head>().JustEaten();
        }
    }

    void OnTriggerEnter2D(Collider2D otherCollider) {
        if (otherCollider.tag == "Bottle")
        {
            // The bottle receives this glass's fullness and its collider.
            otherCollider.GetComponentInChildren<Prop_Bottle>().OverGlass(glassIsFull, myCollider);
        }
    }

    void OnTriggerExit2D(Collider2D otherCollider) {
        if (otherCollider.tag == "Bottle") {
            otherCollider.GetComponentInChildren<Prop_Bottle>().StopPouring();
        }
    }

} //END SCRIPT
