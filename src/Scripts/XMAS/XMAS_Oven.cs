/*
 * Spawns dinner dishes from an oven and drives the door's sprite and sound. A free timer button
 * calls ReturnNextDish when its countdown ends. That call opens the door and instantiates the
 * current DishList entry at a fixed spot beside the oven. CloseOvenDoor shuts the door and puts
 * that button back in its unclicked state. dishCounter is the shared cursor into DishList.
 */
using System.Collections.Generic;
using UnityEngine;

public class XMAS_Oven : MonoBehaviour
{
    public bool doorOpen;

    public Vector2 FoodOffset;
    /// <summary>
    /// Spawn point, fixed once in Awake from the oven's position plus FoodOffset, so moving the
    /// oven afterwards does not move where dishes appear.
    /// </summary>
    private Vector3 CloneOffset;


    [Header("Audio Clips")]
    public AudioClip openClip;
    public AudioClip closeClip;

    [Header("Sprites for Door")]
    public Sprite closedDoor;
    public Sprite openDoor;

    [Header("References to Components")]
    public SpriteRenderer mySpriteRenderer;
    public AudioSource myAudioSource;
    public XMAS_OvenButton_Free TimerButton;

    [Header("Gift Boxes")]
    [Header("Presents")]
    public int dishCounter;
    public List<GameObject> DishList;
    public GameObject nextDish;



    // Use this for initialization
    void Awake()
    {
        CloneOffset = new Vector3(transform.position.x + FoodOffset.x, transform.position.y + FoodOffset.y, transform.position.z);
    }

    public void ReturnNextDish()
    {
        OpenDoor(true);

        nextDish = Instantiate(DishList[dishCounter], CloneOffset, Quaternion.identity);
        nextDish.GetComponent<XMAS_Dinner_Dish>().myOven = this;
        // The dish is parented under the PERSIST_PROPS object and added to its allProps list, so
        // it is tracked with the other persistent props.
        nextDish.transform.parent = PERSIST_PROPS.instance.gameObject.transform;
        PERSIST_PROPS.instance.allProps.Add(nextDish);

        // dishCounter runs 0 to 8 and then wraps, so after index 8 the next dish is index 0 again
        // and dishes repeat in a cycle of nine indices.
        if (dishCounter < 8)
        {
            dishCounter++;
        }
        else
        {
            dishCounter = 0;
        }
    }

    public void CloseOvenDoor()
    {
        OpenDoor(false);
        TimerButton.TimerButtonPressed(false);

    }

    void OpenDoor(bool doorIsToBeOpened)
    {
        if (doorIsToBeOpened == false)
        {
            doorOpen = false;
            mySpriteRenderer.sprite = closedDoor;
            myAudioSource.clip = closeClip;
            myAudioSource.Play();
        }
        else if (doorIsToBeOpened == true)
        {
            doorOpen = true;
            mySpriteRenderer.sprite = openDoor;
            myAudioSource.clip = openClip;
            myAudioSource.Play();
        }
    }


    public void SelectNextDish()
    {
    }
}
