/*
 * A dish cover on the table. RevealDishCover(true), called by XMAS_DinnerController, makes the
 * cover visible and clickable, with sparkle and sound. UncoverDish hides the cover again and
 * spawns the real dish prefab in its place, stored under the PERSIST_PROPS object and in its
 * allProps list.
 */
using UnityEngine;

public class XMAS_Dinner_CoveredDish : MonoBehaviour
{
    public XMAS_DinnerController myXMASDinnerController;

    [Header("References to Gift Box Components")]
    public SpriteRenderer mySpriteRenderer;
    public BoxCollider2D myBoxCollider2D;
    public ParticleSystem GiftBoxParticleSystemPoof;
    public ParticleSystem GiftBoxParticleSystemSparkle;
    public AudioSource AudioSourceSparkle;
    public Animator myAnimator;
    public AudioSource AudioSourcePoof;

    public GameObject thisDish;
    private GameObject newDish;

    public void RevealDishCover(bool showDish)
    {
        if (showDish)
        {
            mySpriteRenderer.enabled = true;
            myBoxCollider2D.enabled = true;
            // The animator trigger is literally named "true".
            myAnimator.SetTrigger("true");
            GiftBoxParticleSystemPoof.Play();
            GiftBoxParticleSystemSparkle.Play();
            AudioSourceSparkle.Play();
        }
        else
        {
            mySpriteRenderer.enabled = false;
            myBoxCollider2D.enabled = false;
            GiftBoxParticleSystemSparkle.Stop();
            // Hiding plays the poof sound but stops only the sparkle particles.
            AudioSourcePoof.Play();
        }
    }

    public void UncoverDish()
    {
        RevealDishCover(false);
        // The dish appears at the cover's position, while the cover object stays with its sprite
        // and collider off.
        newDish = Instantiate(thisDish, transform.position, Quaternion.identity);
        newDish.transform.parent = PERSIST_PROPS.instance.gameObject.transform;
        PERSIST_PROPS.instance.allProps.Add(newDish);
        // Only dishes whose foodSource is table get their portion collider switched on by this
        // call.
        newDish.GetComponent<XMAS_Dinner_Dish>().UncoverDishOnTable();
    }
}
