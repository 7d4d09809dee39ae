using UnityEngine;

/// <summary>
/// Passes floor contact from the foot trigger up to the parent Doll_Controller.
/// </summary>
public class Doll_Foot : MonoBehaviour {
    public Vector3 floorColliderVector;
	public Doll_Controller dollParent;
	public int level;
	public ENV_FloorCollider.FloorCollidesWith collidesWith;
	int counter;

	void Awake()
	{
		dollParent = GetComponentInParent<Doll_Controller> ();
		counter = 0;

	}

	
	void OnTriggerEnter2D (Collider2D col){
		// if the triggered collider is the floor
		if (col.gameObject.layer == 10) {      

			// store the level value of the collided floor
			if (col.gameObject.GetComponent<ENV_FloorCollider> ()) {
				// If the floor has no ENV_FloorCollider, the level and collidesWith from the
				// previous floor, or the reset level 0, are passed on.
				level = col.gameObject.GetComponent<ENV_FloorCollider> ().floorColliderLevel;
				collidesWith = col.gameObject.GetComponent<ENV_FloorCollider> ().collidesWith;
			}

            floorColliderVector = col.gameObject.transform.position;
            // set bool statements in parent
            dollParent.collidingWithFloor = true;
			// set collider level on parent
			dollParent.FloorLayer = level;
			dollParent.FloorCollisionEnum = collidesWith;
            dollParent.floorVector = floorColliderVector;

			if (col.gameObject.tag == "Staircase") {
				dollParent.collidingWithStaircase = true;
				
			}

			// Runs last, after the parent's floor fields for this collider are set.
			dollParent.SetFloorLayer (collidesWith);
		}

	}

	//a foot that left one floor while still over another takes that floor again
	void OnTriggerStay2D (Collider2D col){
		if (!dollParent.collidingWithFloor) {
			OnTriggerEnter2D (col);
		}
	}

	void OnTriggerExit2D (Collider2D col){
		// if the triggered collider has the floor layer
		if (col.gameObject.layer == 10) {

			// Only the level and flags are reset. collidesWith and floorColliderVector keep the
			// last floor's values.
			level = 0; //reset level to 0

			// unset bool statements
			dollParent.collidingWithFloor = false;
			if (col.gameObject.tag == "Staircase") {
				dollParent.collidingWithStaircase = false;
			}


		}
	}
}
