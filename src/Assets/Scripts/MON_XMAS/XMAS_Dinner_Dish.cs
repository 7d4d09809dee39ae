/*
 * A serving dish that comes either from the oven or from the table. Oven dishes swap from
 * InOvenCollider to PortionCollider2d when RemoveDishFromOven takes them out, while table dishes
 * enable portions through UncoverDishOnTable. RemovePortion lowers the serving count and swaps the
 * sprite, and CheckIfDishIsEmpty hides the dish once the count reaches zero. A dish still in the
 * oven is deactivated when any scene other than build index 1 loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class XMAS_Dinner_Dish : MonoBehaviour
{
    public enum sourceOfFood
    {
        oven,   //0
        table  //1
    };
    public sourceOfFood foodSource = sourceOfFood.oven;

    public Collider2D PortionCollider2d;
    public BoxCollider2D InOvenCollider;
    public bool inOven = false;
    public XMAS_Oven myOven;
    public SpriteRenderer mySpriteRenderer;

    public int numberOfServings;
    [Header("Sprites for Serving Dish appearance change")]
    public Sprite portions03;
    public Sprite portions02;
    public Sprite portions01;
    public bool dishIsEmpty = false;

    private void OnEnable()
    {
        // Subscribing in OnEnable and unsubscribing in OnDisable means the handler is called only
        // while the dish is enabled.
        SceneManager.sceneLoaded += OnLevelFinishedLoading;
    }

    void OnDisable()
    {
        SceneManager.sceneLoaded -= OnLevelFinishedLoading;
    }

    void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
    {
        //remove dish from oven, cool down restarts, so does oven.
        
        if(SceneManager.GetActiveScene().buildIndex!=1 && inOven)
        {
            // The handler runs on every scene load, and deactivating fires OnDisable, which
            // removes the subscription.
            gameObject.SetActive(false);
        }
    }


    public void RemovePortion()
    {
        // Portions can't be taken while the dish is still in the oven.
        if(inOven == false)
        {
            numberOfServings--;
            // The sprite shows what is left. Example: at 3 servings a removal leaves 2 and shows
            // portions02, and at 1 it leaves 0 and only marks the dish empty, keeping the last
            // sprite. Counts above 3 keep the current sprite.
            switch (numberOfServings)
            {
                case 0:
                    dishIsEmpty = true;
                    break;
                case 1:
                    mySpriteRenderer.sprite = portions01;
                    break;
                case 2:
                    mySpriteRenderer.sprite = portions02;
                    break;
                case 3:
                    mySpriteRenderer.sprite = portions03;
                    break;
            }
        }
        
    }

    public void CheckIfDishIsEmpty()
    {
        if (dishIsEmpty == true)
        {
            // Called through XMAS_Dinner_Serving.CheckIfLastPortion.
            gameObject.SetActive(false);
        }
    }

    public void RemoveDishFromOven()
    {
        if(foodSource == sourceOfFood.oven)
        {
            // Only a dish still in the oven is taken out, so a second call does nothing.
            if (inOven)
            {
                myOven.CloseOvenDoor();
                inOven = false;
                PortionCollider2d.enabled = true;
                InOvenCollider.enabled = false;
            }
        }
        
    }

    public void UncoverDishOnTable()
    {
        if (foodSource == sourceOfFood.table)
        {
            PortionCollider2d.enabled = true;
        }
        
    }

}
