/*
 * Attaches a hat or headband to a doll's head and places it for the doll's species and pose.
 * CheckIfDollShouldWearHat parents the hat to the head, stops its physics, matches sorting layers
 * and tucks ears for non-headbands. It then calls PositionHeadwear, which offsets and scales the
 * hat and, for a sleeping doll, rotates it. The head's isWearingHat and hatOnHead fields tie one
 * hat to one head.
 */
using UnityEngine;

public class Prop_Hat : MonoBehaviour {

	public bool isHeadband;

	[Header("Kitty Offsets")]
	public Vector2 hatOffsetKitty;
	[Header("Bunny Offsets")]
	public Vector2 hatOffsetBunny;
    
	public Doll_Head thisDollsHead;

	public bool isRotated;

	public ENV_Bed.bedDirection hatDirection;

	public void CheckIfDollShouldWearHat (GameObject gameObjectOnHead, bool overDollsHead) {
		// Objects without a Doll_Head are ignored entirely.
		if (gameObjectOnHead.GetComponent<Doll_Head>()) {
			thisDollsHead = gameObjectOnHead.GetComponent<Doll_Head>();
			hatDirection = thisDollsHead.directionDollIsSleeping;
			if (overDollsHead == true) {
				// A hat other than the one recorded on this head is attached only when the head
				// wears none; a head already wearing another hat leaves this one untouched.
				if (thisDollsHead.hatOnHead != gameObject) {
					if (thisDollsHead.isWearingHat == false) {
						// Kinematic with zero velocity so the hat follows the head instead of
						// falling.
						GetComponent<Rigidbody2D>().isKinematic = true;
						GetComponent<Rigidbody2D>().velocity = Vector2.zero;
						if (gameObject.GetComponent<UnityEngine.Rendering.SortingGroup>()) {
							gameObject.GetComponent<UnityEngine.Rendering.SortingGroup>().sortingLayerName = thisDollsHead.dollSortingGroup;
						}
						// Parenting must happen before PositionHeadwear, which reads
						// transform.parent for every offset.
						transform.parent = gameObjectOnHead.transform;
						if (isHeadband == false) {
							TuckDollEars(true);
						}
						PositionHeadwear();
						// Recording the hat on the head sends later calls for this hat into the
						// re-seat branch below.
						thisDollsHead.isWearingHat = true;
						thisDollsHead.hatOnHead = gameObject;   
						GetComponent<Prop_Controller>().isChildedToDoll = true;    
                    }
				} else if (thisDollsHead.hatOnHead == gameObject) {
					// The hat already on this head runs the same attach steps again, so it is
					// re-seated at the current pose and sleeping direction.
					if (gameObject.GetComponent<UnityEngine.Rendering.SortingGroup>()) {
						gameObject.GetComponent<UnityEngine.Rendering.SortingGroup>().sortingLayerName = thisDollsHead.dollSortingGroup;
					}
					transform.parent = gameObjectOnHead.transform;
					if (isHeadband == false) {
						TuckDollEars(true);
					}
					PositionHeadwear();
                    thisDollsHead.isWearingHat = true; 
					thisDollsHead.hatOnHead = gameObject;
					GetComponent<Prop_Controller>().isChildedToDoll = true;
					GetComponent<Rigidbody2D>().isKinematic = true;
					GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                }
			} else if (overDollsHead == false) {
				// Only the hat's parent and head reference are cleared; the head's flags and ear
				// state are not changed here.
				transform.parent = null;
					thisDollsHead = null;
			}
		}
	}

	public void PositionHeadwear() {
        // Scale is reset first; the default case leaves it at 1.
        gameObject.transform.localScale = new Vector3(1, 1, 1);
    // Example for a cat with hatOffsetKitty (0.1, 0.2) and the head at (0, 0, 0): awake gives
    // (0.1, 0.55, -2), asleep left gives (-0.55, 0, -2), and asleep right gives (0.55, -0.1, -2).
    // The offset's y runs along the side the head faces while lying, and each placed position uses
    // the head's z minus 2.
    switch (thisDollsHead.dollSpecies)
    {
        case Doll_Controller.species.cat:
             if (thisDollsHead.dollIsSleeping == false) {							//If doll is awake...
					transform.position = new Vector3 (transform.parent.position.x + hatOffsetKitty.x, transform.parent.position.y + 0.35f + hatOffsetKitty.y, transform.parent.position.z - 2f);
             } else if (thisDollsHead.dollIsSleeping == true) {						//If doll is asleep...
				 	if (hatDirection == ENV_Bed.bedDirection.left) {				//and leaning left
						transform.position = new Vector3 (transform.parent.position.x - 0.35f - hatOffsetKitty.y, transform.parent.position.y, transform.parent.position.z - 2f);
					} else if (hatDirection == ENV_Bed.bedDirection.right) {		//and leaning right
						transform.position = new Vector3 (transform.parent.position.x + 0.35f + hatOffsetKitty.y, transform.parent.position.y - hatOffsetKitty.x, transform.parent.position.z - 2f);         
                    }
             }
            gameObject.transform.localScale = new Vector3(1, 1, 1);
                break;
        // Kitten uses the kitty offsets like cat but is scaled to 0.8.
        case Doll_Controller.species.kitten:
            if (thisDollsHead.dollIsSleeping == false)
            {                         //If doll is awake...
                transform.position = new Vector3(transform.parent.position.x + hatOffsetKitty.x, transform.parent.position.y + 0.35f + hatOffsetKitty.y, transform.parent.position.z - 2f);
            }
            else if (thisDollsHead.dollIsSleeping == true)
            {                       //If doll is asleep...
                if (hatDirection == ENV_Bed.bedDirection.left)
                {                              //and leaning left
                    transform.position = new Vector3(transform.parent.position.x - 0.35f - hatOffsetKitty.y, transform.parent.position.y, transform.parent.position.z - 2f);
                }
                else if (hatDirection == ENV_Bed.bedDirection.right)
                {                         //and leaning right
                    transform.position = new Vector3(transform.parent.position.x + 0.35f + hatOffsetKitty.y, transform.parent.position.y - hatOffsetKitty.x, transform.parent.position.z - 2f);
                }
            }
                gameObject.transform.localScale = new Vector3(.8f, .8f, .8f);
                break;
        // Bunnies use hatOffsetBunny; adults scale to 0.8, children to 0.7.
        case Doll_Controller.species.BunnyAdult:
                if (thisDollsHead.dollIsSleeping == false) {							//If doll is awake...
					transform.position = new Vector3 (transform.parent.position.x + hatOffsetBunny.x, transform.parent.position.y + 0.35f + hatOffsetBunny.y, transform.parent.position.z - 2f);
             } else if (thisDollsHead.dollIsSleeping == true) {						//If doll is asleep...
				 	if (hatDirection == ENV_Bed.bedDirection.left) {				//and leaning left
						transform.position = new Vector3 (transform.parent.position.x - 0.35f - hatOffsetBunny.y, transform.parent.position.y, transform.parent.position.z - 2f);
					} else if (hatDirection == ENV_Bed.bedDirection.right) {		//and leaning right
						transform.position = new Vector3 (transform.parent.position.x + 0.35f + hatOffsetBunny.y, transform.parent.position.y - hatOffsetBunny.x, transform.parent.position.z - 2f);         
                    }
            }
            gameObject.transform.localScale = new Vector3(.8f, .8f, .8f);
            break;
        case Doll_Controller.species.BunnyChild:
                if (thisDollsHead.dollIsSleeping == false)
                {                         //If doll is awake...
                    transform.position = new Vector3(transform.parent.position.x + hatOffsetBunny.x, transform.parent.position.y + 0.35f + hatOffsetBunny.y, transform.parent.position.z - 2f);
                }
                else if (thisDollsHead.dollIsSleeping == true)
                {                       //If doll is asleep...
                    if (hatDirection == ENV_Bed.bedDirection.left)
                    {                              //and leaning left
                        transform.position = new Vector3(transform.parent.position.x - 0.35f - hatOffsetBunny.y, transform.parent.position.y, transform.parent.position.z - 2f);
                    }
                    else if (hatDirection == ENV_Bed.bedDirection.right)
                    {                         //and leaning right
                        transform.position = new Vector3(transform.parent.position.x + 0.35f + hatOffsetBunny.y, transform.parent.position.y - hatOffsetBunny.x, transform.parent.position.z - 2f);
                    }
                }
                gameObject.transform.localScale = new Vector3(.7f, .7f, .7f);
                break;
            default:
                Debug.Log("Wear the hat");
                break;
           }
        // Transform.Rotate turns relative to the current rotation, so the 90-degree turn adds to
        // whatever rotation the hat already has. isRotated is set for any sleeping doll.
        if (thisDollsHead.dollIsSleeping == true) {
           if (hatDirection == ENV_Bed.bedDirection.left) { 					//Rotate hat if doll is lying down.
               transform.Rotate(new Vector3(0, 0, 90));
        } else if (hatDirection == ENV_Bed.bedDirection.right) {
               transform.Rotate(new Vector3(0, 0, -90));
             }
           isRotated = true;
        }
    }

	public void TuckDollEars (bool tuckThem)
	{
		// Does nothing until a head has been recorded by CheckIfDollShouldWearHat.
		if (thisDollsHead) {
			if (tuckThem == false) {
				thisDollsHead.HideEars (false);
			} else if (tuckThem == true) {
				thisDollsHead.HideEars (true);
			}
		}
	}
    } //END SCRIPT
