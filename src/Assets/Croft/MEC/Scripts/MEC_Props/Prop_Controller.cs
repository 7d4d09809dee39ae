using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Drives one draggable prop: selection, release, dropping into doll paws, bins, plates, containers
/// and machines, and snapping onto the floor it lands on. It also keeps its sorting order and z
/// depth in step with every other prop through a static event.
/// </summary>
[RequireComponent (typeof (Collider2D))]

public class Prop_Controller : MonoBehaviour
{

	#region Variables
	//!!OBJECT IDENTIFIERS!!
	public int propIsOnLevel;
	/// <summary>
	/// Shared parent for all free props. Many checks treat "parent == Props" as "lying loose in the
	/// level" rather than held, stacked or placed inside something.
	/// </summary>
	public Transform Props;
	public GameObject presentSlot;
	public bool presentReceivedFromSanta;
	public GameObject myFoot;
	public bool isChildedToDoll;
	public bool isInStocking;
	public bool isCandy;
	public bool isToiletPaper;
	public bool isKitchenPaper;
	public bool isportion;
	public bool isDish;
	public bool isSliceOfPizza;

	public AudioSource myAudioSource;

	[Header("Prop Information")]
	public int propID;
	public int currentLevel;
    public PropData propSavedState; 

	//!! SCALE PROPS WHEN SELECTED !!

	[Header("Scale Object When Selected")]
	public bool scalesWhenSelected = true;
	/// <summary>
	/// Uniform scale when not selected. Awake builds OriginalScale from it, and deselecting or
	/// showing the prop again restores that scale.
	/// </summary>
	public float scaleFrom = 1.0f;
	public float scaleTo = 1.1f;
	/// <summary>
	/// Only the y of this value is kept. Awake builds moveUpByVector from it together with the
	/// prop's starting world z.
	/// </summary>
	public float moveUpBy = -1.0f;	

	//START UP OPERATIONS//
	[Space (20)]

	//COMPONENT REFERENCE!
	[Header("Reference to Components")]
	public SpriteRenderer mySpriteRenderer;
	public Rigidbody2D myRigidbody2D;
	public SortingGroup mySortingGroup;
	public ParticleSystem myParticleSystem; //<---- Not all props have this.

	public BoxCollider2D myBoxCollider2D;
	
	//VECTORS!!
	public Vector3 moveUpByVector;
	private Vector3 newScale; //<<our final scale when selected code.
	private Vector3 OriginalScale; //<<reference to our original scale.
	private Vector2 originalSize; //returns the box collider to its original size.
	private Vector2 originalOffset; //returns the box collider to its original offset.
	
		
	[Header("Expand Object When Selected")]
	public bool ExpandWhenSelected;	
	public Sprite ExpandedStateSprite;
	public Sprite CompressedStateSprite;
	public float yPosInPaw;
	[Header("Held Prop Offsets")]
	public float xPosInPaw = -0.5f;
	private Vector3 heldPropOffsetVector;	
	
	[Header("Floor Collisions")]
	public float floorOffset;
	public bool isSelected;
	public bool collidingWithFloor;
	public Vector3 floorVector;
	/// <summary>
	/// Floor level index set from outside. SetFloorLayer accepts only -3 to 25; any other value
	/// prints an error and skips the floor snap.
	/// </summary>
	public int FloorLayer;
	public ENV_FloorCollider.FloorCollidesWith FloorCollisionEnum;
	/// <summary>
	/// Copied from FSM.propCount on each drop. Every later drop by another prop lowers it by one,
	/// stopping at 0.
	/// </summary>
	public int myOrderInLayer; 
	public bool isBeingDropped;
	public delegate void SortingGroupAdjustment ();
	
	static public event SortingGroupAdjustment OnPropSortingGroupIncrement; 
		
	private float CDX; //<<returns axis by which props can be dragged over the character drawer.
	public delegate void myDelegate01 ( );
	public delegate void myDelegate02 ( );
	private Vector3 currentMousePositionInScreenSpace; //returns our mouse position. Used for CD running.
	private Vector3 currentMousePositionInWorldSpace; //returns our position converted to world space. Used for CD calculations (where on the cd is a particular prop?)
	
	static public event myDelegate01 MoveCameraLeft;
	static public event myDelegate02 MoveCameraRight;
		
	[Header("Trigger Collision Notifiers")]
	public bool overLeftPaw;
	public bool overRightPaw;
	public bool overOpenBin;
	public bool overDollHead;
	public bool overDoll;
	public bool overPlate;
	public bool onPlate;
	public bool overHiddenShelfDoor;
	/// <summary>
	/// Number of closed cupboard or closet doors the prop is overlapping. While it is above 0,
	/// SetFloorLayer does not snap the prop to a floor.
	/// </summary>
	public int  cupboardCount;
	public bool overCD;
	public bool overDollFace;
	public bool overContainer;
	public bool inContainer;
	public bool overMachine;
	public bool inMachine;
	public bool overToilet;	
	/// <summary>
	/// Set on release and cleared by the first floor snap that follows, so the bounce plays once
	/// per drop.
	/// </summary>
	public bool hasBeenReleased;
	public float timeWhenReleased;	

	//COLLISION NOTIFIERS
	[Header("Reference to Parent Gameobjects")]
	public GameObject leftPawGameobject;
	public GameObject rightPawGameobject;
	public GameObject binGameobject;
	public GameObject dollHeadGameobject;
	public GameObject dollGameobject;
	public GameObject dollFaceGameobject;
	public GameObject containerGameobject;
	public GameObject plateGameobject;
	public GameObject machineGameobject;
	public GameObject toiletGameobject;
	#endregion

	/// <summary>
	/// Each enabled prop subscribes to the static event, and the subscription is removed when the
	/// prop is disabled. A prop hidden with SetActive(false), for example thrown in the bin, stops
	/// being pushed back by later drops.
	/// </summary>
	void OnEnable ()
	{
		OnPropSortingGroupIncrement += ReducePositionInOrderInLayer;
	}

	void OnDisable ()
	{
		OnPropSortingGroupIncrement -= ReducePositionInOrderInLayer;
	}
	
	//##UPDATE PROP VISBILITY ON SAVE / RESET ## 
	public void UpdatePropVisibility()
	{
		// Only props lying in the level are shown or hidden here; props held by a doll are left as
		// they are. Only build indices 1 and 2 are handled, and any other scene or propIsOnLevel
		// value changes nothing.
		if(!isChildedToDoll)
		{
			if(SceneManager.GetActiveScene().buildIndex == 1)
			{	
				if(propIsOnLevel == 1) //<<we are on the SAME level as the saved state. Make it visible
				{
						// Shown again: scale restored, collider and physics back on, and the
						// cupboard counter reset, because trigger exits may not have run while the
						// prop was hidden.
						gameObject.transform.localScale = OriginalScale;
						myBoxCollider2D.enabled = true;
						myRigidbody2D.simulated = true;
						cupboardCount = 0;
						if(inMachine)
						{
							// The machine reference is taken again from PERSISTENCE when the prop
							// is in a machine in scene 1.
							machineGameobject = PERSISTENCE.instance.WashingMachine;
						}

				}
				else if(propIsOnLevel == 2) //<<we are not on the same level as this prop was saved on, make it invisible.
				{
						// Hidden by scaling to zero with collider and physics off, instead of
						// deactivating, so the prop stays active and keeps its event subscription.
						gameObject.transform.localScale = new Vector3(0,0,0);
						myBoxCollider2D.enabled = false;
						myRigidbody2D.simulated = false;
				}

			}
			else if(SceneManager.GetActiveScene().buildIndex == 2)
			{
				if(propIsOnLevel == 2) //<<we are on the SAME level as the saved state. Make it visible
				{
						gameObject.transform.localScale = OriginalScale;
						myBoxCollider2D.enabled = true;
						myRigidbody2D.simulated = true;
						cupboardCount = 0;
				}
				else if(propIsOnLevel == 1) //<<we are not on the same level as this prop was saved on, make it invisible.
				{
						gameObject.transform.localScale = new Vector3(0,0,0);
						myBoxCollider2D.enabled = false;
						myRigidbody2D.simulated = false;
				}

			}
		}
	}

	void Awake()
	{
		// Assumes a Prop_Foot exists in the children; without one, Awake fails at this line.
		myFoot = GetComponentInChildren<Prop_Foot>().gameObject;
		myBoxCollider2D = GetComponent<BoxCollider2D>();
		//Get the Sorting Group Component.
		if(GetComponentInChildren<SortingGroup>())
		{
			mySortingGroup = GetComponentInChildren<SortingGroup>();
		}
		
		//Our original scale when not selected.
		OriginalScale = new Vector3(scaleFrom, scaleFrom, 1.0f);
		//Our original box collider size when not selected.
		originalSize = myBoxCollider2D.size;
		// Size and offset are captured before any selection change, so both touch handlers can
		// restore them.
		originalOffset = myBoxCollider2D.offset;	

		// Used later as a local position under a doll arm, but its z is this prop's world z at
		// Awake.
		heldPropOffsetVector = new Vector3(xPosInPaw, yPosInPaw, transform.position.z);
		
		leftPawGameobject = null;
		rightPawGameobject = null;	
		binGameobject = null;
		// A prop that starts out held by a doll keeps its head reference; every other reference is
		// cleared at start.
		if(!isChildedToDoll)
		{
			dollHeadGameobject = null;
		}
		dollFaceGameobject = null;
		dollGameobject = null;
		containerGameobject = null;
		machineGameobject = null;

		moveUpByVector = new Vector3 (0, moveUpBy, gameObject.transform.position.z);
		// Every prop that wakes adds one to the shared count, and that count becomes the sorting
		// order of the next prop dropped.
		FSM.propCount++;

		myAudioSource = GetComponent<AudioSource>();
	}
	
	void Start()
	{
        Props = PERSIST_PROPS.instance.gameObject.transform;

        if(propSavedState.isBeingHeld)
        {
			foreach(Doll_Controller doll in FindObjectsOfType(typeof(Doll_Controller)) as Doll_Controller[])
			{
	            if(doll.dollID == propSavedState.dollBeingHeldBy)
	            {

	            }
			}
        }
	}

	/// <summary>
	/// Order matters: this prop takes the top sorting order and sets isBeingDropped before raising
	/// the event, so its own handler skips the decrement and every other prop moves down one.
	/// </summary>
	public void AdjustPropOrderInLayer()
	{
		myOrderInLayer = FSM.propCount; //<<Counts how many objects there are currently on the level.
		mySortingGroup.sortingOrder = myOrderInLayer; //<<Adjusts our sorting position on the Z.
		//Move the prop back slightly
		transform.position = new Vector3(transform.position.x, transform.position.y, Mathf.Floor(transform.position.z) - ((float)myOrderInLayer / 100));
		isBeingDropped = true; //<<ensure only the prop we are dropping has this flag changed at this stage. Otherwise other existing props will get shuffled.
		
		//<!--------READJUST THE POSITION IN TH ORDER IN LAYER IF OTHER PROPS ARE BEING DROPPED ABOVE THEM.-------->
		
		if(OnPropSortingGroupIncrement != null)
		{
			OnPropSortingGroupIncrement(); //<<We are invoking this call only on other existing props so they can push themselves away from the current prop.
		}
		
		// Cleared right after the event fires, so this prop reacts normally to the next prop
		// dropped.
		isBeingDropped = false;
	}
	
	public void ReducePositionInOrderInLayer()
	{
		if(!isBeingDropped) //bool used to ensure that this only runs on all PROPS that are NOT the one we have selected.
		{
			// Stops at 0, so sorting orders never go negative however many props are dropped
			// afterwards.
			if(myOrderInLayer > 0)
			{
				myOrderInLayer--;
				mySortingGroup.sortingOrder = myOrderInLayer;
			}

			//We need props that are sitting on a higher floor level to fall behind the floor collider of the floor beneath
			//Move selected props BEHIND their corresponding floor level.

			

			//Move the prop back slightly
			if(transform.position.z < (-FloorLayer - 10)) //<<ensures that props are always on top of floor. They can't creep further back into the floor if dragged onto a lower level.
			{
				// Each later drop brings this prop forward by 0.01 on z, but only while z is still
				// behind -FloorLayer - 10. Example: with FloorLayer 3 it moves only while z < -13.
				transform.position = new Vector3(transform.position.x, transform.position.y, (transform.position.z + 0.01f));			
			}	
		}	
	}


	/// <summary>
	/// Lands a released prop on its floor: it becomes kinematic, takes a fresh sorting order, gets
	/// the floor's sorting layer and y, moves to that floor's z band, and then its saved position
	/// is stored.
	/// </summary>
	public void SetFloorLayer(ENV_FloorCollider.FloorCollidesWith CollisionMask)
	{

		// OnTouchEnded clears isSelected before calling this, so a dragged prop is never snapped
		// mid-drag.
		if(!isSelected) //<<Ensures that if the prop isn't selected this isn't called. Prevents floor multiple floor layers from colliding with each other if they are stacked on top of each other.
		{	
			if(CollisionMask == ENV_FloorCollider.FloorCollidesWith.Both || CollisionMask == ENV_FloorCollider.FloorCollidesWith.Prop) //<<Only set floor layer if the prop is meant to collide with this specific collider.
			{
						
				if(transform.parent == Props)
				{
					//Don't call this is the prop has just been made active / made visible.
					Vector3 newVector3 = transform.position;
					
					// Snapping is skipped while over a doll or behind a closed cupboard door, and
					// the prop is left as physics has it.
					if(collidingWithFloor && !overDoll && cupboardCount == 0)
					{
						myRigidbody2D.isKinematic = true;
						//Ensure props arne't able to move after having been dropped.
						myRigidbody2D.velocity = Vector2.zero;
						
						//<<Moves prop back by slight amount specified in the Order in Layer change.
						AdjustPropOrderInLayer();
											
						switch(FloorLayer) 
						{
						// Every case does the same thing with a different sorting layer name. The
						// new z is -FloorLayer - 10 plus the negative fraction of z. Example: z =
						// 9.88 gives fraction 9.88 - 10 = -0.12, and with FloorLayer 2 the new z
						// is -12.12. Those layer names must exist in the project's sorting layers.
						case -3:
							//Move up to the Newly set AdjustPropOrderInLayer and make sure we are on the right Y Axis.
							mySortingGroup.sortingLayerName = "HiddenShelves03";
							newVector3.y = floorVector.y + floorOffset;						
							float decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							
							break;
						case -2:
							//Move up to the Newly set AdjustPropOrderInLayer and make sure we are on the right Y Axis.
							mySortingGroup.sortingLayerName = "HiddenShelves02";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							break;
						case -1:
							//Move up to the Newly set AdjustPropOrderInLayer and make sure we are on the right Y Axis.
							mySortingGroup.sortingLayerName = "Shelves00";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							break;
						case 0:
							//Move up to the Newly set AdjustPropOrderInLayer and make sure we are on the right Y Axis.
							mySortingGroup.sortingLayerName = "Shelves";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							break;
						case 1:
							//Move up to the Newly set AdjustPropOrderInLayer and make sure we are on the right Y Axis.
							mySortingGroup.sortingLayerName = "Floor01";					
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							break;
						case 2:
							
							mySortingGroup.sortingLayerName = "Floor02";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							break;
						case 3:
							
							mySortingGroup.sortingLayerName = "Floor03";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							break;
						case 4:
							
							mySortingGroup.sortingLayerName = "Floor04";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							break;
						case 5:
							
							mySortingGroup.sortingLayerName = "Floor05";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							break;
						case 6:
							
							mySortingGroup.sortingLayerName = "Floor06";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;

							break;
						case 7:
							
							mySortingGroup.sortingLayerName = "Floor07";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							break;
						case 8:
							
							mySortingGroup.sortingLayerName = "Floor08";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							break;	
						case 9:
							
							mySortingGroup.sortingLayerName = "Floor09";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							break;
						case 10:
							
							mySortingGroup.sortingLayerName = "Floor10";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							break;
						case 11:
							
							mySortingGroup.sortingLayerName = "Floor11";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							break;
						case 12:
							
							mySortingGroup.sortingLayerName = "Floor12";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							break;
						case 13:
							
							mySortingGroup.sortingLayerName = "Floor13";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							break;
						case 14:
							
							mySortingGroup.sortingLayerName = "Floor14";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							break;
						case 15:
							
							mySortingGroup.sortingLayerName = "Floor15";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							break;
						case 16:
							
							mySortingGroup.sortingLayerName = "Floor16";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							break;
						case 17:
							
							mySortingGroup.sortingLayerName = "Floor17";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							break;
						case 18:
							
							mySortingGroup.sortingLayerName = "Floor18";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							break;
						case 19:
							
							mySortingGroup.sortingLayerName = "Floor19";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							break;
						case 20:
							
							mySortingGroup.sortingLayerName = "Floor20";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							break;
						case 21:
							
							mySortingGroup.sortingLayerName = "Floor21";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							break;
						case 22:
							
							mySortingGroup.sortingLayerName = "Floor22";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							break;
						case 23:
							
							mySortingGroup.sortingLayerName = "Floor23";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							break;								
						case 24:
							
							mySortingGroup.sortingLayerName = "Floor24";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							break;
						case 25:
							
							mySortingGroup.sortingLayerName = "Floor25";
							newVector3.y = floorVector.y + floorOffset;						
							decimalColumn = transform.position.z - Mathf.Ceil(transform.position.z);
							newVector3.z = -FloorLayer - 10f + decimalColumn;
							transform.position = newVector3;
							
							break;		
						default:
							
							print("Prop_Controller Switch error !!");
							
							break;
						} //<<Switch


						//ONLY PLAY THIS AFTER THE INIIAL BOUNCE
						if(hasBeenReleased)
						{
							// The bounce starts from the snapped position and ends back at it, so
							// the position saved below matches where the prop comes to rest.
							StartCoroutine(BounceProp());
							hasBeenReleased = false;
							timeWhenReleased = 0;
						}

                        // Saved after the snap, so the stored position already has the floor's y
                        // and z band.
                        propSavedState.position = transform.position;	
					
					}//<<Are we colliding with the floor and not over a doll?
				} //<<is our parent visible?
			}
		}//<<if prop isn't selected. Done to prevent floors beneath not adjusting their types.
	}//<<SetFloorLayer Function
	
	/// <summary>
	/// Called when a drag starts. It releases the prop from whatever held it (tree slot, doll arm,
	/// stack, plate, container, machine), lifts it to the "Selected" sorting layer, scales it up
	/// and turns physics off while it follows the finger.
	/// </summary>
	public void OnTouchBegan()
	{

		if(isDish)
		{
			GetComponent<XMAS_Dinner_Dish>().RemoveDishFromOven(); 
		}

		if(isportion)
		{
			GetComponent<XMAS_Dinner_Serving>().SelectPortion(); 
		}

		if(isSliceOfPizza)
		{
			GetComponent<Prop_Food_PizzaSlice>().SelectPortion(); 
		}
		
		//Tell the level we are holding this prop.
		isSelected = true;
		// Assumes an AudioSource was found in Awake.
		myAudioSource.Play();

		//Run through checks
		if(presentSlot != null && !presentReceivedFromSanta) //<<We have this gift from the tree.
		{
			//Remove from tree
			presentSlot.GetComponent<XMAS_Present>().RemoveGiftFromTree();
			presentReceivedFromSanta = true;
			// The slot is cleared so a later touch does not remove the gift from the tree a second
			// time.
			presentSlot = null; //<<remove the ref to the tree once we have obtained it.
			
		}
		
		//Run through checks
		if(isChildedToDoll)
		{
			isChildedToDoll = false;
		}		

		//Restore the box collider to its original size.
		myBoxCollider2D.size = originalSize;
		myBoxCollider2D.offset = originalOffset;
		
		//Make sure we are visible and revisible.
		mySortingGroup.enabled = true;
		mySortingGroup.sortingLayerName = "Selected";
		print("Sorting group being enabled");
		
		//Scaling of the props
		
		if(scalesWhenSelected)
		{
			//Scale the prop
			newScale = new Vector3(scaleTo, scaleTo, 1.0f); //<<Scale selected prop (upscale).
			transform.localScale = newScale; //<<Assign this new scale.
		}
		
		if(ExpandWhenSelected)
		{
			mySpriteRenderer.sprite = ExpandedStateSprite;
		}
	
		//Are we stacked >
		if(GetComponentInChildren<Prop_Stackable>())
		{
			GetComponentInChildren<Prop_Stackable>().UnStackProp();
		}

		//!!!!!Are we inside something?
		if(transform.parent != null && transform.parent != Props)
		{
			if(transform.parent.gameObject.tag == "DollArm")
			{
				transform.parent.gameObject.GetComponent<Doll_Arm>().UpdateHoldingStatus(false);
			}
		}

		if(onPlate && plateGameobject != null)
		{
			onPlate = false;
			// onPlate is cleared before the plate is told, so this runs once per pick-up.
			plateGameobject.GetComponent<XMAS_Plate>().RemoveFoodProp(this.gameObject);
		}
	
		if(inContainer && containerGameobject != null)
		{
			containerGameobject.GetComponent<Prop_Container>().RemoveProp(this.gameObject);
		}

		if(inMachine && machineGameobject != null)
		{
			machineGameobject.GetComponent<MACHINE_Container>().RemoveProp(this.gameObject);
			print("RemoveProp being called by " + gameObject.name);
		}

		//Boolean check to see if we are holding a cap.
		if(gameObject.tag == "Hat")
		{
			//See if we are in a child
			if(GetComponentInChildren<Prop_Hat>() && dollHeadGameobject)
			{
				GetComponentInChildren<Prop_Hat>().TuckDollEars(false);
			}
			//Ensure the hat is facing the correct way.
			if(GetComponentInChildren<Prop_Hat>().isRotated)
			{
				if(GetComponentInChildren<Prop_Hat>().hatDirection == ENV_Bed.bedDirection.left)
				{
					// Turns the prop back by a quarter turn, in the direction the hat was turned.
					// The flag is then cleared so a second touch does not turn it again.
					transform.Rotate (new Vector3 (0, 0, -90)); //change it to face left
				}
				else if (GetComponentInChildren<Prop_Hat>().hatDirection == ENV_Bed.bedDirection.right)
				{
					transform.Rotate (new Vector3 (0, 0, 90)); //change it to face right	
				}
				GetComponentInChildren<Prop_Hat>().isRotated = false;
			}
		}	

		//BOOL CHECK - FRYING PAN!!
		if(GetComponentInChildren<Prop_FryingPan>())
		{
			//Change Particle Sorting Layer from within the prop!
			myParticleSystem = GetComponentInChildren<ParticleSystem>();
			myParticleSystem.GetComponent<ParticleSystemRenderer>().sortingLayerName = "Selected";
			// One above the pan's own order, so the particles draw over the pan.
			myParticleSystem.GetComponent<ParticleSystemRenderer>().sortingOrder = GetComponentInChildren<Prop_FryingPan>().mySortingGroup.sortingOrder + 1; //<<Increment our order in layer.
		}
		
			//DIsable physics for now
		myRigidbody2D.isKinematic = true;
		myRigidbody2D.velocity = Vector2.zero;
		//Remove current parenting
		transform.parent = Props;
		// Records which scene now owns the prop. UpdatePropVisibility compares this against the
		// active scene.
		propIsOnLevel = SceneManager.GetActiveScene().buildIndex;	

		if(gameObject.tag == "Accessory")
		{
			//Ensure the accessory is facing the correct way.
			if(GetComponentInChildren<Prop_Accessory>().isRotated)
			{
				if(GetComponentInChildren<Prop_Accessory>().accessoryDirection == ENV_Bed.bedDirection.left)
				{
					transform.Rotate (new Vector3 (0, 0, -90)); //change it to face left
				}
				else if (GetComponentInChildren<Prop_Accessory>().accessoryDirection == ENV_Bed.bedDirection.right)
				{
					transform.Rotate (new Vector3 (0, 0, 90)); //change it to face right	
				}
				GetComponentInChildren<Prop_Accessory>().isRotated = false;
			}
		}

		if(gameObject.tag == "Perfume")
		{
			if(GetComponent<Prop_Toiletry>())
			{
				GetComponent<Prop_Toiletry>().SprayPerfume(true);
			}
		}

		if(gameObject.tag == "Trolley")
		{
			GetComponentInChildren<Shop_Trolley>().UpdateAppearance();
		}

		if(isCandy)
		{
			GetComponent<Prop_Candy>().OnSelect();
		}			

		if(isToiletPaper)
		{
			GetComponent<Prop_ToiletPaper>().OnSelect();
		}	

		if(isKitchenPaper)
		{
			GetComponent<Prop_KitchenPaper_Sheet>().OnSelect();
		}

		if(isInStocking)
		{
			GetComponent<XMAS_Stocking>().OnSelect();
		}

		if(isportion)
		{
			GetComponent<XMAS_Dinner_Serving>().CheckIfLastPortion();
		}

		if(isSliceOfPizza)
		{
			GetComponent<Prop_Food_PizzaSlice>().CheckIfLastPortion();
		}

		if(gameObject.tag == "DeliveryBox")
		{
			GetComponent<Prop_DeliveryBox>().OnSelect();
		}		

		if(gameObject.tag == "PizzaBox")
		{
			GetComponent<Prop_PizzaBox_Closed>().OnSelect();
		}	

		if(gameObject.tag == "GroceryBag")
		{
			GetComponent<Prop_GroceryBag>().OnSelect();
		}				

	}//<<TouchBegan Function.
	
	/// <summary>
	/// Called on release. It restores scale and collider, then checks drop targets: bin and toilet
	/// first, then plate, container and machine, then doll head or face for hats and accessories,
	/// then paws. The floor snap runs last.
	/// </summary>
	public void OnTouchEnded()
	{
		
		isSelected = false;
		myAudioSource.Play();
		
		hasBeenReleased = true;
		// Marks that a release just happened, so the next floor snap plays the bounce and clears
		// the flag.
		timeWhenReleased = Time.time;

		//UnAssign our sorting group from SELECTED.
		mySortingGroup.sortingLayerName = "Floor20";
		
		//Restore us to our default scale.	
		transform.localScale = OriginalScale;
		
		//Restore the box collider to its original size.
		myBoxCollider2D.size = originalSize;
		myBoxCollider2D.offset = originalOffset;
		
		//!!!Change the particle system back to its original settings.
		if(GetComponentInChildren<Prop_FryingPan>())
		{
			//Change Particle Sorting Layer from within the prop!
			myParticleSystem = GetComponentInChildren<ParticleSystem>();
			myParticleSystem.GetComponent<ParticleSystemRenderer>().sortingLayerName = "Props";
			myParticleSystem.GetComponent<ParticleSystemRenderer>().sortingOrder = GetComponentInChildren<Prop_FryingPan>().mySortingGroup.sortingOrder + 1; 
		}
		//Are we stacking onto another prop? Done before the checks below so a stacked prop keeps its new parent and stays kinematic.
		if(GetComponentInChildren<Prop_Stackable>())
		{
			GetComponentInChildren<Prop_Stackable>().StackProp();
			if(transform.parent == null) //<<StackProp un-parents us when we are not over another prop; return us to the props so we can land on the floor.
			{
				transform.parent = Props;
			}
		}

		//Run through checks to see if our current object is a prop that we might be throwing somewhere!!!
		if(overOpenBin && binGameobject != null)
		{
			ThrowPropInBin();
		}
		
		//Check to see if we are Toilet Paper!
		if(overToilet &&  gameObject.tag == "ToiletPaper")
		{
			ThrowPropInToilet();
		}
		
		//We would do a check to see if our object is over things!!!
		if(overPlate && plateGameobject != null)
		{
			AddFoodToPlate();
		}

		if(overContainer && containerGameobject != null)
		{
			AddPropToContainer();
		}
		// A machine takes priority: when over one, the hat, accessory, paw and roll checks below
		// are all skipped.
		if(overMachine && machineGameobject != null)
		{
			AddPropToMachine();
		}
		else if(gameObject.tag == "Hat")
		{
			//Check to see if Hats are over Doll's HEad
			if(GetComponentInChildren<Prop_Hat>() != null)
			{
				if(dollHeadGameobject != null)
				{
					// When a head reference is still set, hats are handled by the head check
					// alone, even if a paw is also under the hat.
					GetComponentInChildren<Prop_Hat>().CheckIfDollShouldWearHat(dollHeadGameobject , overDollHead); 
				}
				else if(overLeftPaw && leftPawGameobject != null)
				{
					ChildPropToPaw(leftPawGameobject);
				}	
				else if (overRightPaw && rightPawGameobject != null)
				{
					ChildPropToPaw(rightPawGameobject);
				}
			}
		}
		else if(gameObject.tag == "Accessory")
		{
			//Check to see if Accessories are over Doll's Face
			if(GetComponentInChildren<Prop_Accessory>() != null)
			{
				if(dollFaceGameobject != null)
				{
					GetComponentInChildren<Prop_Accessory>().CheckIfDollShouldWearAccessory(dollFaceGameobject , overDollFace); 
				}
				else if(overLeftPaw && leftPawGameobject != null)
				{
					ChildPropToPaw(leftPawGameobject);
				}	
				else if (overRightPaw && rightPawGameobject != null)
				{
					ChildPropToPaw(rightPawGameobject);
				}
			}
		}
		else if(overLeftPaw && leftPawGameobject != null)
		{
			ChildPropToPaw(leftPawGameobject);

		}	
		else if (overRightPaw && rightPawGameobject != null)
		{
			ChildPropToPaw(rightPawGameobject);
		}				
		else if(gameObject.tag == "ToiletRoll")
		{
			if(GetComponent<Prop_Toiletry>())
			{
				GetComponent<Prop_Toiletry>().CheckIfRollSHouldGoInHolder();
			}
		}
		else if(gameObject.tag == "KitchenRoll")
		{
			if(GetComponent<Prop_KitchenPaper_Roll>())
			{
				GetComponent<Prop_KitchenPaper_Roll>().CheckIfRollSHouldGoInHolder();
			}
		}
		else if(gameObject.tag == "Perfume")
		{
			if(GetComponent<Prop_Toiletry>())
			{
				GetComponent<Prop_Toiletry>().SprayPerfume(false);
			}
		}
		
		if(ExpandWhenSelected)
		{
			// The expanded sprite is kept only when the new parent carries a Doll_Head. Loose
			// props and props in other parents go back to the compressed sprite.
			if(transform.parent != Props)
			{
				
				if(transform.parent.GetComponent<Doll_Head>())
				{
					mySpriteRenderer.sprite = ExpandedStateSprite;							
				}
				else
				{
					mySpriteRenderer.sprite = CompressedStateSprite;
				}
			}
			else
			{
				mySpriteRenderer.sprite = CompressedStateSprite;
			}
		}

		if(overCD && !isChildedToDoll)
		{
			StartCoroutine(OnDroppedOverCD());
		}

		//!! OPTION TO CHANGE THE SHOP TROLLEY IS MIGRATED TO THE SHOP TROLLEY SCRIPT !! CheckIfTrolleyBeingHeld()
		if(gameObject.tag == "Trolley" && !overCD)
		{
			GetComponentInChildren<Shop_Trolley>().CheckIfTrolleyBeingHeld();
		}
		
		//!!!PHYSICS IS MEANT TO BE DISABLED BY FLOOR IF NOT NEEDED!
		if( transform.parent == Props && !overCD && !inMachine)
		{
			myRigidbody2D.isKinematic = false;
		}

		// Must come after isSelected is cleared above, or SetFloorLayer would do nothing.
		SetFloorLayer(FloorCollisionEnum);

	}//<<TouchEnded Function
		
	void OnTriggerEnter2D(Collider2D otherCollider)
	{
		// Drop targets are only recorded while the prop is being dragged. Doll, cupboard door and
		// drawer overlaps below are tracked all the time.
		if(isSelected)
		{
			// A trolley never registers a doll paw, so it cannot be held by a doll.
			if(otherCollider.tag == "DollArm" && gameObject.tag != "Trolley")
			{
				if(transform.parent == Props)
				{
					if(otherCollider.GetComponent<Doll_Arm>().thisArm == Doll_Arm.side.left)
					{				
						overLeftPaw = true;
						leftPawGameobject = otherCollider.gameObject;
					}
					else if(otherCollider.GetComponent<Doll_Arm>().thisArm == Doll_Arm.side.right)
					{				
						overRightPaw = true;
						rightPawGameobject = otherCollider.gameObject;
					}
				}
			}
			else if(otherCollider.tag == "Bin")
			{
				overOpenBin = true;
				binGameobject = otherCollider.gameObject;
			}
			else if(otherCollider.tag == "Toilet")
			{
				overToilet = true;
				toiletGameobject = otherCollider.gameObject;		
			}
			else if(otherCollider.tag == "DollHead")
			{
				//As long as the prop we are holding isn't relocating to a different parent, reference is still set.
				//If we are relocating the prop to a position FROM the scene we need that reference as well. Check previous first.

				//Make sure we can only go into the doll head AFTER we've already removed the head
				//Because if the head isn't set to false then even if it isn't held anywhere our prop will end up in the head.
				if(transform.parent == Props)
				{
					overDollHead = true;
					dollHeadGameobject = otherCollider.gameObject;
				}
				else if(transform.parent != Props && isSelected)
				{
					overDollHead = true;
					dollHeadGameobject = otherCollider.gameObject;	
				}
	
			}
			else if(otherCollider.tag == "DollFace")
			{
				//As long as the prop we are holding isn't relocating to a different parent, reference is still set.
				//If we are relocating the prop to a position FROM the scene we need that reference as well. Check previous first.
				
				//Make sure we can only go into the doll head AFTER we've already removed the head
				//Because if the head isn't set to false then even if it isn't held anywhere our prop will end up in the head.
				if(transform.parent == Props)
				{
					overDollFace = true;
					dollFaceGameobject = otherCollider.gameObject;
				}
				else if(transform.parent != Props && isSelected)
				{
					overDollFace = true;
					dollFaceGameobject = otherCollider.gameObject;	
				}
	
			}
			else if(otherCollider.tag == "Container")
			{
				overContainer = true;
				containerGameobject = otherCollider.gameObject;
			}
			else if(otherCollider.tag == "Plate")
			{
				overPlate = true;
				plateGameobject = otherCollider.gameObject;
			}
			else if(otherCollider.tag == "Machine")
			{
				overMachine = true;
				machineGameobject = otherCollider.gameObject;
			}
		}
		
		if(otherCollider.tag == "PropMask")
		{
			overDoll = true;
		}
	
		if(otherCollider.tag == "Doll")
		{
			if(!otherCollider.GetComponentInParent<Doll_Controller>().OnChair)
			{
				overDoll = true;
				dollGameobject = otherCollider.gameObject;
			}
		}

		if(otherCollider.tag == "CupboardDoor")
		{
			// Counts only doors that are closed at the moment of entry. The exit handler
			// decrements for any door, stopping at 0.
			if(!otherCollider.GetComponent<ENV_Door>().doorOpen)
			{
				cupboardCount ++;
			}
		}

		if(otherCollider.tag == "ClosetDoor")
		{
			
			if(!otherCollider.GetComponent<ENV_DoubleDoor>().doorOpen)
			{
				cupboardCount ++;
			}
		}

		if(otherCollider.tag == "CharacterDrawer")
		{
			overCD = true;
		}
	}//<<ONTriggerEnter Function

	//CATCH COLLISIONS FROM THE RUNNING STRIP...
	void OnTriggerStay2D(Collider2D otherCollider)
	{
		//Is our prop selected?
		if(mySortingGroup.sortingLayerName == "Selected")
		{
			switch(otherCollider.gameObject.tag) {
				
				case "RightEdge":
					
					MoveCameraRight();
				
					break;
				
				case "LeftEdge":
					
					MoveCameraLeft();

					break;
				
				default:
					
					break;
				
			}//<<switch statement.
		}//<<prop is selected

	}	

	void OnTriggerExit2D(Collider2D otherCollider)
	{
		// Target flags are cleared only while the prop is loose. Doll, door and drawer overlaps
		// are cleared whatever the parent is.
		if(transform.parent == Props)
		{
			if(otherCollider.gameObject == leftPawGameobject)
			{
				overLeftPaw = false;
			}
			else if(otherCollider.gameObject == rightPawGameobject)
			{
				overRightPaw = false;
			}
			else if(otherCollider.tag == "Bin")
			{
				overOpenBin = false;
			}
			else if(otherCollider.tag == "Toilet")
			{
				overToilet = false;
			}
			else if(otherCollider.gameObject == dollHeadGameobject) // Only works for Hats. Otherwise we lose all props inbetween the head and the body
			{
				overDollHead = false;
				
				if(gameObject.tag == "Hat")
				{
					// A hat that leaves the head it was on goes back to the loose props and
					// forgets that head.
					transform.parent = Props;
					//return to old parent
					dollHeadGameobject = null;
				}	
				
			}
			else if(otherCollider.gameObject == dollFaceGameobject) // Only works for Accessories.
			{
				overDollFace = false;
				
				if(gameObject.tag == "Accessory")
				{
					transform.parent = Props;
					//return to old parent
					dollFaceGameobject = null;
				}	
				
			}
			else if(otherCollider.tag == "Container")
			{
				overContainer = false;
			}
			else if(otherCollider.tag == "Plate")
			{
				overPlate = false;
			}
			else if(otherCollider.tag == "Machine")
			{
				overMachine = false;
			}
		}

		if(otherCollider.tag == "Doll" || otherCollider.tag == "PropMask")
		{
			overDoll = false;
		}
	
		if(otherCollider.tag == "CupboardDoor" || otherCollider.tag == "ClosetDoor")
		{
			if(cupboardCount > 0)
			{
				cupboardCount --;
			}

		}

		if(otherCollider.tag == "CharacterDrawer")
		{
			overCD = false;
		}
	}//<<ONTriggerExit Function
	
	#region Prop Particle Extensions
	void ThrowPropInBin()
	{ 
		if(overOpenBin && binGameobject != null)
		{
			// Deactivating fires OnDisable, which removes this prop from the sorting event.
			gameObject.SetActive(false);
			binGameobject.GetComponent<AudioSource>().Play();
			binGameobject.GetComponent<ParticleSystem>().Play();
		}
	}
	
	void ThrowPropInToilet()
	{ 
		if(overToilet && toiletGameobject != null)
		{
			gameObject.SetActive(false);
            propSavedState.isDisabled = true;
			toiletGameobject.GetComponent<AudioSource>().Play();
			toiletGameobject.GetComponent<ParticleSystem>().Play();
		}
	}
	#endregion
	
	void AddPropToContainer()
	{
		if(overContainer && containerGameobject != null)
		{
			containerGameobject.GetComponent<Prop_Container>().AddProp(this.gameObject);
		}
	}

	void AddPropToMachine()
	{
		if(overMachine && machineGameobject != null)
		{
			machineGameobject.GetComponent<MACHINE_Container>().AddProp(this.gameObject);
		}
	}

	void AddFoodToPlate()
	{
		if(overPlate && plateGameobject != null)
		{
			plateGameobject.GetComponent<XMAS_Plate>().AddFoodProp(this.gameObject);
		}
	}
	
	#region Handle Prop Parenting
	//This is the function that parents the prop to the doll's paw.
	public void ChildPropToPaw(GameObject newParent)
	{
		//Ensure that we are actually the arm.
		if(newParent.layer == 15)
		{
			bool atTheRightLevel = true;
			

			// A costume can be held only when it is stacked. Every other tag can always be held.
			if(gameObject.tag == "Costume")
			{
				if(gameObject.GetComponent<Prop_Costume>().isStacked)
				{
					atTheRightLevel = true;
				}
				else if(!gameObject.GetComponent<Prop_Costume>().isStacked)
				{
					atTheRightLevel = false;
				}
			}

			//some props are not meant to be held in the doll's hands.

			if(atTheRightLevel)
			{

				//Doll Wants to pick us up.
				if(!newParent.GetComponent<Doll_Arm>().currentlyHoldingProp)
				{		
					//Make us a child of the Doll Free hand!
					transform.parent = newParent.transform;
					// heldPropOffsetVector is applied as a local offset under the arm.
					transform.localPosition = heldPropOffsetVector;

					//Remember which doll is holding us.
					propSavedState.isBeingHeld = true;
					// Assumes the doll's Doll_Controller sits two levels above the arm.
					propSavedState.dollBeingHeldBy = newParent.transform.parent.parent.GetComponent<Doll_Controller>().dollID;
					
					//Needs to occur for us to recognise the child status between a prop and the arm.
					isChildedToDoll = true;
					
					//Reset Boolean to prevent holding two peices
					if(newParent.GetComponent<Doll_Arm>().thisArm == Doll_Arm.side.left)
					{
						// The opposite paw's flag is cleared so the same release cannot try to
						// place the prop in both hands.
						overRightPaw = false;						
					}
					else if(newParent.GetComponent<Doll_Arm>().thisArm == Doll_Arm.side.right)
					{
						overLeftPaw = false;
					}

					if(gameObject.tag == "Unpurchased")
					{
						newParent.GetComponent<Doll_Arm>().isPropUnpurchased = true;
					}
					
					//BEND THE DOLL'S ARMSSS!!!
					newParent.GetComponent<Doll_Arm>().UpdateHoldingStatus(true);
	           		newParent.GetComponent<Doll_Arm>().itemBeingHeld = this.gameObject; //<<TrollyCart
					newParent.GetComponent<Doll_Arm>().BendArm(true);

					if(transform.parent.parent.GetComponent<SortingGroup>().sortingLayerName == "Selected" )
					{
						mySortingGroup.sortingLayerName = "Selected"; //<<when picking objects up off the cb
					}
					else
					{
						mySortingGroup.sortingLayerName = "Characters";
					}
								
					// Assumes the Doll_Controller is three levels above the prop once it is
					// parented to the arm.
					if(transform.parent.parent.parent.GetComponent<Doll_Controller>().isInCD)
					{				
						transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
						print("Scaling for CD");
					}
						
						
				}
				else if (newParent.GetComponent<Doll_Arm>().currentlyHoldingProp) //Doll's hand already occupied, we must return to the prop container factoring in where we were previously
				{		
					// The hand is already full, so the prop stays loose with physics on and lands
					// on a floor instead.
					myRigidbody2D.isKinematic = false;
					mySortingGroup.sortingLayerName = "Floor20";

				}
			}//<<check
			else if(!atTheRightLevel)
			{
				myRigidbody2D.isKinematic = false;	
				mySortingGroup.sortingLayerName = "Floor20";			
			}
		}//<<layer 15 check	
	}//<<ChildPropToPaw Function
	#endregion
	
	#region OnDroppedOverCD
	IEnumerator OnDroppedOverCD()
	{
		// The target keeps x, sets y to -7, and sets z to 0, since the two-argument Vector3
		// constructor leaves z at 0.
		StartCoroutine(MoveProp(transform.position, new Vector3(transform.position.x, -7), 0.2f, false, 0f)); //<<Move the prop somewhere within our bounds.
		yield return new WaitForSeconds(0.2f);
	}

	IEnumerator BounceProp()
	{
		// Up by 0.1 and back down, 0.1 s each. The rest position is captured before moving, and
		// the two moves run one after the other because each is yielded.
		Vector3 targetUP = new Vector3(transform.position.x, transform.position.y + 0.1f, transform.position.z);
		Vector3 targetDOWN = transform.position;
		float bounceDuration = 0.1f;
		//!! TAKE THE YPOS AND INCREMENT IT BY 0.1 IT DROPS BACK DOWN TO ITS ORIGINAL POS, IN WAY OF A BOUNCE
		yield return StartCoroutine(MoveProp(transform.position, targetUP, bounceDuration, false, 1));
		yield return StartCoroutine(MoveProp(transform.position, targetDOWN, bounceDuration, false, 1));

	}

	//+++ SCALE PROP AS WELL +++
	public IEnumerator MoveProp(Vector3 source, Vector3 target, float overTime, bool scaleProp, float targetScale)
	{

		// Moves by the fraction of overTime that has passed. The last frame stops short of 1, so
		// the final assignment places the prop exactly on target. With overTime 0 the loop is
		// skipped.
		float startTime = Time.time;

		if(scaleProp)
		{
			Vector3 endScale = new Vector3(targetScale, targetScale);
			
			while (Time.time < startTime + overTime) {
			
			
				transform.position = Vector3.Lerp(source, target, (Time.time - startTime) / overTime);
				// Scale always starts from one, not from the prop's current scale. endScale's z is
				// 0 because only x and y are given.
				transform.localScale = Vector3.Lerp(Vector3.one, endScale, (Time.time - startTime) / overTime);
				
				print("003 - Scale to " + transform.localScale);
				yield return null;
			}
			transform.position = target;
		}
		else if(!scaleProp)
		{
			while (Time.time < startTime + overTime) {
			
			
				transform.position = Vector3.Lerp(source, target, (Time.time - startTime) / overTime);
			
				yield return null;
			}
			transform.position = target;
		}

		
	}
	#endregion
	
}//<<class
