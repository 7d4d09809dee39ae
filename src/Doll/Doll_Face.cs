/*
 * Tracks a doll's glasses and beard accessories and whether the doll is asleep. On Awake it copies
 * the species from the parent Doll_Controller and asks each accessory already marked as worn to
 * position itself. When an accessory collider leaves the face trigger, the matching flag and
 * reference are cleared, so later sleep calls skip it. SleepyTime takes a bed's direction and
 * passes the rotation state on to each worn accessory's Prop_Accessory.
 */
using UnityEngine;

public class Doll_Face : MonoBehaviour {
	public Doll_Controller.species dollSpecies;

	public bool dollIsSleeping;
	public ENV_Bed.bedDirection directionDollIsSleeping;
	public string dollSortingGroup;

	[Header ("Accessory Information")]
	// Accessory on the head bool statements
	public bool isWearingGlasses;
	public bool isWearingBeard;

	// Accessory on Head
	public GameObject glassesOnHead;
	public GameObject beardOnHead;

	void Awake()
	{
		// GetComponentInParent also searches this object, and the result is dereferenced directly,
		// so a missing Doll_Controller throws here.
		dollSpecies = GetComponentInParent<Doll_Controller>().thisDoll;

		if (isWearingGlasses && glassesOnHead) {
			glassesOnHead.GetComponent<Prop_Accessory> ().PositionAccessory ();
		}
		if (isWearingBeard && beardOnHead) {
			beardOnHead.GetComponent<Prop_Accessory> ().PositionAccessory ();
		}
			
	}

	void OnTriggerEnter2D(Collider2D otherCollider)
	{
		if (otherCollider.gameObject.tag == "Accessory") {
		}
	}

	void OnTriggerExit2D(Collider2D otherCollider)
	{
		if (otherCollider.gameObject.tag == "Accessory") {
			// Only the object stored as glasses or beard is released; any other accessory leaving
			// the face changes nothing.
			if (otherCollider.gameObject == glassesOnHead) {
				isWearingGlasses = false;
				glassesOnHead = null;
			}
			else if (otherCollider.gameObject == beardOnHead) {
				isWearingBeard = false;
				beardOnHead = null;
			}
		}
	}

	public void SleepyTime(bool isAsleep, ENV_Bed.bedDirection bedOrientation)
	{
		if (isAsleep) {
			dollIsSleeping = true;

			if (glassesOnHead != null) {
				glassesOnHead.GetComponent<Prop_Accessory> ().isRotated = true;
				glassesOnHead.GetComponent<Prop_Accessory> ().accessoryDirection = bedOrientation;

			}
			if (beardOnHead != null) {
				beardOnHead.GetComponent<Prop_Accessory> ().isRotated = true;
				beardOnHead.GetComponent<Prop_Accessory> ().accessoryDirection = bedOrientation;

			}

			directionDollIsSleeping = bedOrientation;
		} else if (!isAsleep) {
			dollIsSleeping = false;

			if (glassesOnHead != null) {
				glassesOnHead.GetComponent<Prop_Accessory> ().isRotated = false;
			}
			if (beardOnHead != null) {
				beardOnHead.GetComponent<Prop_Accessory> ().isRotated = false;
			}
		}
	}
}
