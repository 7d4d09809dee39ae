/*
 * Acts as a doll's mouth trigger: food and drink entering it are handed the mouth collider through
 * Prop_Food or Prop_Drink, and EatSomething plays the eating particles and sound.
 */
using UnityEngine;

public class Doll_Mouth : MonoBehaviour {
    [Header("Reference to Components")]
    public ParticleSystem myParticleSystem;
    public Collider2D myCollider;
	public AudioSource myAudioSource;


    void OnTriggerEnter2D(Collider2D otherCollider)
    {
        if (otherCollider.tag == "Food") {
			otherCollider.GetComponentInChildren<Prop_Food>().OverMouth(true, myCollider);
        }
        else if (otherCollider.tag == "Drink") {
			otherCollider.GetComponentInChildren<Prop_Drink>().OverMouth(myCollider);
        }
    }

    void OnTriggerExit2D (Collider2D otherCollider)
    {
		// Food whose object is inactive gets no exit call, and drinks only ever get the entry
		// call.
		if (otherCollider.gameObject.activeInHierarchy && otherCollider.tag == "Food") {
			otherCollider.GetComponentInChildren<Prop_Food>().OverMouth(false, myCollider);
		}
    }

    public void EatSomething()
    {
        myParticleSystem.Play();
		myAudioSource.Play ();
    }
}
