using UnityEngine;

/// <summary>
/// Toilet roll, shampoo or perfume. Shampoo and perfume have limited uses and lie down once used
/// up.
/// </summary>
public class Prop_Toiletry : MonoBehaviour {

	public enum toiletryType {ToiletPaperRoll, Shampoo, Perfume};
    public toiletryType thisToiletry;
    public int numberOfUses;
    public bool isOverEmptyToiletRollHolder;

    [Header("References to Components")]
    public Prop_Controller myPropController;
    public ParticleSystem myParticleSystem;

    [Header("Toilet Roll Holder involved in collision")]
    public GameObject rollHolderReference;

    private bool isEmpty;

    void Awake()
    {
        myPropController = GetComponentInParent<Prop_Controller>();

        // Awake overrides the inspector value: perfume gets 2 uses, shampoo 3. A toilet roll keeps
        // its inspector value.
        if (thisToiletry == toiletryType.Perfume)
        {
            numberOfUses = 2;
        }else if (thisToiletry == toiletryType.Shampoo)
        {
           numberOfUses = 3;
        }
    }

    void OnTriggerEnter2D(Collider2D otherCollider) {
		if (thisToiletry == toiletryType.Shampoo) { //Do stuff if the toiletry is shampoo
			if (otherCollider.gameObject.tag == "DollHead" && otherCollider.GetComponent<Doll_Head> () != null) { //Ok if it's colliding with the head
				// One wash per entry into a head trigger while selected, so shampoo washes three
				// times.
				if (myPropController.isSelected == true && numberOfUses > 0) { //Ok, when the object is selected, and has uses remaining:
					otherCollider.GetComponent<Doll_Head> ().WashHair (); //Wash hair
					numberOfUses--; //Decrement the number of uses
				}
			}
		}
    }

    void OnTriggerExit2D (Collider2D otherCollider)
    {
        if (thisToiletry != toiletryType.ToiletPaperRoll)
        { //Do nothing if the shampoo still has uses, but if it doesn't... and it's not empty:
            // Checked on exit, so the bottle lies down after leaving the head. isEmpty stops it
            // rotating twice.
            if (numberOfUses <= 0 && isEmpty == false)
            {
                isEmpty = true; //Set it to empty
                transform.Rotate(new Vector3(0, 0, 90)); //and rotate it 90 on the Z axis to make it lie down.
            }
        }
    }

    //Toilet Roll Specific
    public void CheckIfRollSHouldGoInHolder () {
        // rollHolderReference must already be set by OverHolder.
        if (isOverEmptyToiletRollHolder == true) {
            gameObject.SetActive(false);
            rollHolderReference.GetComponent<ENV_ToiletRollHolder>().ReplaceToiletRoll();
        }
    }

    public void OverHolder (bool overHolderBool, Collider2D otherCollider, bool holderIsEmpty) {
        // Stored even when not over the holder or when the holder is full.
        rollHolderReference = otherCollider.gameObject;
        if (overHolderBool == true && holderIsEmpty == true) {
            isOverEmptyToiletRollHolder = true;
        } else if (overHolderBool == false || holderIsEmpty == false) {
            isOverEmptyToiletRollHolder = false;
        }
    }


    //Perfume Specific

    public void SprayPerfume (bool sprayScent) {
        if (myParticleSystem != null) {
            // Each start of spraying uses one. Two sprays empty a perfume, and it tips over when
            // the next stop finds no uses left.
            if (sprayScent == true && numberOfUses > 0) {
                myParticleSystem.Play();
                numberOfUses--;
            } else if (sprayScent == false) {
                myParticleSystem.Stop();
                if (numberOfUses <= 0 && isEmpty == false)
                {
                    isEmpty = true;
                    transform.Rotate(new Vector3(0, 0, 90));
                }
            }
        }
    }
    





} //END SCRIPT
