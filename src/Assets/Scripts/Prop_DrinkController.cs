/*
 * Empties the linked drink, hiding its liquid and keeping its colour.
 */
using UnityEngine;

public class Prop_DrinkController : MonoBehaviour {

    public Prop_Drink myDrink;

    public void DrinkFromProp() {
        myDrink.UpdateDrinkPropAppearance(false, myDrink.liquidColor);
    }
}
