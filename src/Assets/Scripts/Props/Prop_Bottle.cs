using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class Prop_Bottle : MonoBehaviour
{
    [Range(0, 2)]
    public int unitsInBottle;

    [Header("Colour of Liquid")]
    public Color liquidColor;

    [Header("Glass involved in collision")]
    public GameObject glassReference;

    [Header("Reference to Components")]
    public SpriteRenderer contentsSpriteRenderer;
    public UnityEngine.Rendering.SortingGroup mySortingGroup;
    public Animator myAnimator;
    public AudioSource myAudioSource;

    [Header("Bottle Contents Images")]
    public Sprite HalfBottleImage;
    public Sprite FullBottleImage;
    
    
    private Quaternion rotationValues;

    private void Awake()
    {
        UpdateBottleAppearance();
    }
    // Determines which Bottle_Contents should be represented
    private void UpdateBottleAppearance()
    {
        switch (unitsInBottle)
        {
            case 0: //Bottle Empty
                contentsSpriteRenderer.sprite = null;

                Analytics.CustomEvent("DrinkFinished", new Dictionary<string, object>
                { { "drink type", gameObject.transform.parent.gameObject.name },
                  { "time drunk", Time.time },
                });
                break;
            case 1: //Half Bottle
                contentsSpriteRenderer.sprite = HalfBottleImage;
                break;
            case 2: //Full Bottle
                contentsSpriteRenderer.sprite = FullBottleImage;
                break;
            default:
                contentsSpriteRenderer.sprite = null;
                break;
        }
    }

    public void LayBottleOnSide()
    {
        if(unitsInBottle == 0)
        {
            transform.Rotate(0f, 0f, -90f);
        }
    }

    // Rotate bottle back to upright position if player stops pouring liquid
    public void StopPouring()
    {
        if (unitsInBottle > 0)
        {
            StartCoroutine(RotateBottle(0.5f, 000f));
        } else
        {
            StartCoroutine(RotateBottle(0.5f, -90f));
        }
    }

    // Checks when bottle collides with a Drink > Glass_Controller, to determine whether glass is full or empty, and if bottle should transfer contents to drink 
    public void OverGlass(bool isGlassFull, Collider2D otherCollider)
    {
        // Determines if bottle has been grabbed, before it can pour liquid 
        if (mySortingGroup.sortingLayerName == "Selected")
        {
            glassReference = otherCollider.gameObject;

            if (unitsInBottle > 0) // Bottle is not empty
            {
                if (isGlassFull)
                {
                    return;
                }
                if (!isGlassFull)
                {
                    // If the glass is under the bottle, and the player let's go of the mouse...
                    myAudioSource.Play();

                    StartCoroutine(RotateBottle(0.5f, 045f));

                    RemoveUnitFromBottle();
                    UpdateBottleAppearance();

                    glassReference.GetComponentInChildren<Prop_Drink>().UpdateDrinkPropAppearance(true, liquidColor);
                  
                }
            }
        }
    }

    // Removes one unit from bottles inventory
    private void RemoveUnitFromBottle()
    {
        unitsInBottle -= 1;
    }

    private IEnumerator RotateBottle(float overTime, float targetRotation)
    {
        float startTime = Time.time;
        Quaternion rotationStart = this.transform.rotation;
        Quaternion rotationEnd = Quaternion.Euler(0f, 0f, targetRotation);

        while (Time.time < startTime + overTime)
        {
            this.transform.rotation = Quaternion.Lerp(rotationStart, rotationEnd, (Time.time - startTime)/overTime);
            yield return null;
        }

        this.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, targetRotation));
    }
}
