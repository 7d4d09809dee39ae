/*
 * Serves one pie per call: spawns Pies[nextPie] at PiePosition and opens it for portions. It then
 * registers the pie as a prop under the shared props parent, plays particles and sound, and adds a
 * star from the pie's position. nextPie runs 0 to 5 and then loops over 1 to 5.
 */
using System.Collections.Generic;
using UnityEngine;

public class VILL_PieController : MonoBehaviour
{
    public UI_Star_Meter myStarMeter;
    public Transform propsParent;
    public ParticleSystem myPE;
    public AudioSource mySE;


    /// <summary>
    /// Index into Pies for the next serve, so Pies needs at least six entries for cases 0 to 5.
    /// </summary>
    public int nextPie;
    public List<GameObject> Pies;
    private GameObject newPie;


    public Vector3 PiePosition;


    void Start()
    {
        // Both references come from the PERSISTENCE singleton at Start and replace whatever the
        // inspector held.
        myStarMeter = PERSISTENCE.instance.myStarMeter;
        propsParent = PERSISTENCE.instance.PropsParent;


    }

   
    public void ServeDinner()
    {
        switch (nextPie){
            case 0:
                newPie = Instantiate(Pies[nextPie], PiePosition, Quaternion.identity);
                newPie.GetComponent<XMAS_Dinner_Dish>().UncoverDishOnTable();
                nextPie = 1;
                break;
            case 1:
                newPie = Instantiate(Pies[nextPie], PiePosition, Quaternion.identity);
                newPie.GetComponent<XMAS_Dinner_Dish>().UncoverDishOnTable();
                nextPie = 2;
                break;
            case 2:
                newPie = Instantiate(Pies[nextPie], PiePosition, Quaternion.identity);
                newPie.GetComponent<XMAS_Dinner_Dish>().UncoverDishOnTable();
                nextPie = 3;
                break;
            case 3:
                newPie = Instantiate(Pies[nextPie], PiePosition, Quaternion.identity);
                newPie.GetComponent<XMAS_Dinner_Dish>().UncoverDishOnTable();
                nextPie = 4;
                break;
            case 4:
                newPie = Instantiate(Pies[nextPie], PiePosition, Quaternion.identity);
                newPie.GetComponent<XMAS_Dinner_Dish>().UncoverDishOnTable();
                nextPie = 5;
                break;
            case 5:
                newPie = Instantiate(Pies[nextPie], PiePosition, Quaternion.identity);
                newPie.GetComponent<XMAS_Dinner_Dish>().UncoverDishOnTable();
                // Wraps to 1, not 0, so after the first call the order is 1, 2, 3, 4, 5, 1 and on.
                nextPie = 1;
                break;
            default:
                break;
        }

        PERSIST_PROPS.instance.allProps.Add(newPie);
        newPie.transform.parent = propsParent;
        myPE.Play();
        mySE.Play();

        // The star starts from the new pie's world position, so this runs after the pie is placed
        // and parented.
        myStarMeter.AddStarToMeterFromWorldSpace(newPie.transform);
    }
}
