using UnityEngine;

public class Prop_Foot : MonoBehaviour {
	public Vector3 floorColliderVector;
	public Prop_Controller propParent;
	public int level;
	public ENV_FloorCollider.FloorCollidesWith collidesWith;
	public BoxCollider2D mycollider;

	void Awake () {
		propParent = GetComponentInParent<Prop_Controller>();
		mycollider = GetComponent<BoxCollider2D>();
	}
		
	void OnTriggerEnter2D(Collider2D col) {
		// Only colliders on layers 9 or 10 are handled.
		if (col.gameObject.layer == 10 || col.gameObject.layer == 9) {
			// && binds before ||. Any non-counter collider passes; a shop counter counts only for
			// props whose parent is tagged "Unpurchased".
			if (transform.parent.tag == "Unpurchased" && col.tag == "ShopCounter" || col.tag != "ShopCounter") {  
				//All of this code below sets the X favours for collision checking on multicollider objects.
				if (col.gameObject.GetComponent<ENV_FloorCollider>()) { //eg. Rug, Window Ledge
					level = col.gameObject.GetComponent<ENV_FloorCollider>().floorColliderLevel; //level colliders to adjust smooth swapping between layers
					collidesWith = col.gameObject.GetComponent<ENV_FloorCollider>().collidesWith; //decides whether it's a wall or floor collision
				}
				floorColliderVector = col.gameObject.transform.position;
				propParent.collidingWithFloor = true;
				propParent.FloorLayer = level; //sets level which prop should drop to if leaving this collider
				propParent.FloorCollisionEnum = collidesWith;
				propParent.floorVector = floorColliderVector;
				// Called last, after all controller floor fields are filled.
				propParent.SetFloorLayer(collidesWith);
			}
		}
	}

	//A foot that left one floor while still over another takes that floor again.
	void OnTriggerStay2D(Collider2D col) {
		if (!propParent.collidingWithFloor) {
			OnTriggerEnter2D(col);
		}
	}

	void OnTriggerExit2D(Collider2D col) {
		if (col.gameObject.layer == 10 || col.gameObject.layer == 9) {
			// level becomes 30. A next entry with no ENV_FloorCollider passes 30 on as FloorLayer.
			level = 30;
			propParent.collidingWithFloor = false;
		}
	}

} //END SCRIPT
