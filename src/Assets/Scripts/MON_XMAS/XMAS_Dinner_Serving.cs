/*
 * One portion sitting on a serving dish. Selecting it takes a serving from the dish and leaves a
 * fresh copy of itself behind while servings remain. It then turns on its own sprite and joins
 * allProps as a prop of its own. After a scene load its collider is switched off and on if the
 * dish is out of the oven.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class XMAS_Dinner_Serving : MonoBehaviour
{


    public Transform ServingDish;
    public BoxCollider2D myBoxCollider2D;

    private int servingCounter;
    private GameObject clonedPortion;
    /// <summary>
    /// True while the portion still sits on the dish, so SelectPortion acts only once per portion.
    /// </summary>
    public bool onServingDish = true;

   private void Awake()
    {
    }

    private void OnEnable()
    {
        SceneManager.sceneLoaded += OnLevelFinishedLoading;
    }

    void OnDisable()
    {
        SceneManager.sceneLoaded -= OnLevelFinishedLoading;
    }


    void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
    {
        if (ServingDish.GetComponent<XMAS_Dinner_Dish>().inOven == false)
        {
            // Disabling and re-enabling a Collider2D removes it from the physics world and adds it
            // back.
            myBoxCollider2D.enabled = false;
            myBoxCollider2D.enabled = true;
        }
    }

    public void SelectPortion()
    {
        if (onServingDish)
        {
            // The copy is cloned before onServingDish is cleared and the sprite enabled, so the
            // copy left on the dish starts untaken.
            ReplacePortion();
            PERSIST_PROPS.instance.allProps.Add(gameObject);
            GetComponentInChildren<SpriteRenderer>().enabled = true;
            onServingDish = false;
        }

    }

    void ReplacePortion()
    {
        // Example: with 2 servings, taking this portion leaves 1 and clones a new one; taking that
        // clone leaves 0, no clone is made, and the dish is marked empty.
        if (ServingDish.gameObject.GetComponent<XMAS_Dinner_Dish>().numberOfServings >0)
        {
            ServingDish.gameObject.GetComponent<XMAS_Dinner_Dish>().RemovePortion();

            if (ServingDish.gameObject.GetComponent<XMAS_Dinner_Dish>().numberOfServings >= 1)
            {
                clonedPortion = Instantiate(gameObject, ServingDish);
                // Relies on a Prop_Controller on this object; the copy's cupboardCount starts at
                // zero whatever this portion's value is.
                clonedPortion.GetComponent<Prop_Controller>().cupboardCount = 0;
            }

            
        }

    }

    public void CheckIfLastPortion()
    {
        // Unity's object check, so a missing or destroyed dish is skipped.
        if(ServingDish)
        {
           ServingDish.gameObject.GetComponent<XMAS_Dinner_Dish>().CheckIfDishIsEmpty();
        }
        
    }
}
