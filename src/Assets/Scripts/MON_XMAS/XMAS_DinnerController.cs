/*
 * Serves the nine covered dishes in three groups of three, one group per ServeDinner call, by
 * revealing each dish's cover. Fish, greens and cake come first, then ham, carrots and pudding,
 * then turkey, potatoes and sauce, and then the first group again.
 */
using UnityEngine;

public class XMAS_DinnerController : MonoBehaviour
{
    public XMAS_Dinner_CoveredDish Turkey;
    public XMAS_Dinner_CoveredDish Fish;
    public XMAS_Dinner_CoveredDish Ham;

    public XMAS_Dinner_CoveredDish Potatoes;
    public XMAS_Dinner_CoveredDish Carrots;
    public XMAS_Dinner_CoveredDish Greens;

    public XMAS_Dinner_CoveredDish Sauce;
    public XMAS_Dinner_CoveredDish Cake;
    public XMAS_Dinner_CoveredDish Pudding;

    /// <summary>
    /// Only 1, 2 or 3 do anything; any other value makes ServeDinner do nothing and never advance.
    /// </summary>
    public int nextGroup = 1;




    public void ServeDinner()
    {
        switch (nextGroup)
        {
            case 1:
                Fish.RevealDishCover(true);
                Greens.RevealDishCover(true);
                Cake.RevealDishCover(true);
                nextGroup = 2;
                break;
            case 2:
                Ham.RevealDishCover(true);
                Carrots.RevealDishCover(true);
                Pudding.RevealDishCover(true);
                nextGroup = 3;
                break;
            case 3:
                Turkey.RevealDishCover(true);
                Potatoes.RevealDishCover(true);
                Sauce.RevealDishCover(true);
                nextGroup = 1;
                break;
            default:
                break;
        }
    }
}
