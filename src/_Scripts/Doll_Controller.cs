using UnityEngine;
using UnityEngine.Rendering; //this namespace is needed for the sorting group component
using UnityEngine.SceneManagement;

/// <summary>
/// sits on the doll's root (beside PERSIST_Doll_0N, the SortingGroup, the layer 12 "Doll" BoxCollider2D and the Rigidbody2D).
/// picking up / dropping the doll (called by Input_Controller), landing on floors (called by Doll_Foot),
/// sitting on seats, sleeping in beds and resting in the character drawer.
/// on a level change PERSIST_Doll_0N moves the doll and hands over to DollInCDOnSceneChange() / ResetDollInBed().
/// </summary>
public class Doll_Controller : MonoBehaviour
{
    //cat and adult are the same (normal size) doll: Prop_Hat reads cat, Prop_Accessory reads adult
    public enum species { cat, adult = cat, kitten, BunnyAdult, BunnyChild };

    [Header("Doll Information")]
    public species thisDoll;
    public int dollID;              //1..6, the number of its PERSIST_Doll_0N
    public int currentLevel;        //build index of the level the doll is on (1 or 2)
    public bool isSelected;

    [Header("Floor Collisions")]
    public float floorOffset;
    public bool collidingWithFloor;
    public bool collidingWithStaircase;
    public bool isOnStaircase;      //read by PERSIST_Doll_0N to carry the doll to the other level
    public bool isOverFloorMask;
    public Vector3 floorVector;
    public int FloorLayer;
    public ENV_FloorCollider.FloorCollidesWith FloorCollisionEnum;

    [Header("Seats and Beds")]
    public bool OnChair;
    public bool OnBed;
    public ENV_Seat seatUnderDoll;  //the seat the doll is over right now
    public ENV_Bed bedUnderDoll;    //the bed the doll is over right now
    public ENV_Seat mySeat;         //the seat the doll sits on
    public ENV_Bed myBed;           //the bed the doll sleeps in

    [Header("Character Drawer")]
    public UI_CharacterDrawer_Slot myCDSlot;
    public int myCDTab;
    public bool myCDSlotActive;     //is the tab of my slot showing? set by UI_CharacterDrawer_Slot
    public bool overCharacterDrawer;
    public bool isInCD;             //dropped into the drawer by the player
    public bool isWaitingInCD;      //parked in the drawer while the other level is played

    [Header("Held Props")]
    public bool holdingPropInLeftPaw;
    public bool holdingPropInRightPaw;
    public bool isPushingTrolley;

    [Header("Reference to Components")]
    public Doll_Body myBody;
    public Doll_Head myHead;
    public Doll_Face myFace;
    public SortingGroup mySortingGroup;     //on the root
    public SortingGroup myRigSortingGroup;  //on "Rig", read by Prop_Controller.ChildPropToPaw
    public Rigidbody2D myRigidbody2D;
    public BoxCollider2D CameraCollider;    //the level's camera collider, handed over by CameraCollider.cs

    private string sortingLayerBeforeCD;
    private int sortingOrderBeforeCD;
    private Vector3 positionBeforeCD;

    //a waiting doll hidden under another tab must still hear its own level load
    void OnDestroy()
    {
        SceneManager.sceneLoaded -= OnLevelFinishedLoading;
    }

    void Awake()
    {
        SceneManager.sceneLoaded += OnLevelFinishedLoading;
        myBody = GetComponentInChildren<Doll_Body>();
        myHead = GetComponentInChildren<Doll_Head>();
        myFace = GetComponentInChildren<Doll_Face>();
        mySortingGroup = GetComponent<SortingGroup>();
        myRigSortingGroup = myBody.transform.parent.GetComponent<SortingGroup>();
        myRigidbody2D = GetComponent<Rigidbody2D>();
    }

    void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
    {
        int loadedLevel = SceneManager.GetActiveScene().buildIndex;

        //a doll on the staircase comes along to the new level (PERSIST_Doll_0N moves it)
        if (isOnStaircase && !overCharacterDrawer && (loadedLevel == 1 || loadedLevel == 2))
        {
            currentLevel = loadedLevel;
        }

        //PERSIST_Doll_0N keeps the place it finds a waiting doll at: give back its place before the drawer
        if (isWaitingInCD && gameObject.activeSelf && (loadedLevel == 1 || loadedLevel == 2))
        {
            transform.position = positionBeforeCD;
        }

        //back on the doll's own level: PERSIST_Doll_0N takes it out of the drawer, give it back its sorting layer
        if (isWaitingInCD && currentLevel == loadedLevel)
        {
            isWaitingInCD = false;
            myCDSlot.UpdateDollOccupancy(false, myCDTab);
            SetSortingLayer(sortingLayerBeforeCD, sortingOrderBeforeCD);

            //hidden under another tab, PERSIST_Doll_0N didn't hear this load: leave the drawer as it does
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
                transform.parent = null;
                transform.position = positionBeforeCD;
                overCharacterDrawer = false;
                if (OnChair)
                {
                    myBody.DollHasBeenSeated(true);
                }
                if (OnBed)
                {
                    ResetDollInBed();
                }
            }
        }
    }

    #region Touch
    public void OnTouchBegan()
    {
        isSelected = true;
        currentLevel = SceneManager.GetActiveScene().buildIndex;
        isOnStaircase = false;
        myBody.isStandingOnFloor = false;

        SetSortingLayer("Selected", mySortingGroup.sortingOrder);

        myRigidbody2D.isKinematic = true;
        myRigidbody2D.velocity = Vector2.zero;

        if (OnChair)
        {
            LeaveSeat();
        }
        if (OnBed)
        {
            LeaveBed();
        }
        if (isInCD || isWaitingInCD)
        {
            LeaveCD();
        }
    }

    public void OnTouchEnded()
    {
        isSelected = false;

        if (overCharacterDrawer)
        {
            PutDollInCD();
        }
        else if (seatUnderDoll != null && !seatUnderDoll.isOccupied)
        {
            SitOnSeat(seatUnderDoll);
        }
        else if (bedUnderDoll != null && !bedUnderDoll.isOccupied)
        {
            SleepInBed(bedUnderDoll);
        }
        else
        {
            //fall until Doll_Foot meets a floor, or land at once if already over one
            SetSortingLayer("Characters", 0);
            myRigidbody2D.isKinematic = false;
            SetFloorLayer(FloorCollisionEnum);
        }
    }
    #endregion

    #region Floor
    public void SetFloorLayer(ENV_FloorCollider.FloorCollidesWith CollisionMask)
    {
        if (!isSelected && !OnChair && !OnBed && !isInCD && !isWaitingInCD)
        {
            if (collidingWithFloor && (CollisionMask == ENV_FloorCollider.FloorCollidesWith.Both || CollisionMask == ENV_FloorCollider.FloorCollidesWith.Doll))
            {
                myRigidbody2D.isKinematic = true;
                myRigidbody2D.velocity = Vector2.zero;

                SetSortingLayer("Floor" + FloorLayer.ToString("00"), 0);

                Vector3 newVector3 = transform.position;
                newVector3.y = floorVector.y + floorOffset;
                newVector3.z = -FloorLayer - 10f;
                transform.position = newVector3;

                currentLevel = SceneManager.GetActiveScene().buildIndex;
                isOnStaircase = collidingWithStaircase;

                myBody.isStandingOnFloor = true;
                myBody.floorYposition = newVector3.y;
            }
        }
    }
    #endregion

    #region Seat and Bed
    void SitOnSeat(ENV_Seat seat)
    {
        mySeat = seat;
        seat.isOccupied = true;
        seat.dollInChair = gameObject;
        OnChair = true;

        myRigidbody2D.isKinematic = true;
        myRigidbody2D.velocity = Vector2.zero;
        transform.position = new Vector3(seat.seatPosition.x, seat.seatPosition.y, transform.position.z);

        myBody.DollHasBeenSeated(true);
        SetSortingLayer("Characters", 0);
    }

    void LeaveSeat()
    {
        if (mySeat != null)
        {
            mySeat.isOccupied = false;
            mySeat.dollInChair = null;
        }
        mySeat = null;
        OnChair = false;
        myBody.DollHasBeenSeated(false);
    }

    void SleepInBed(ENV_Bed bed)
    {
        myBed = bed;
        bed.isOccupied = true;
        bed.dollInBed = gameObject;
        bed.ConnectDollWithBed(dollID);
        OnBed = true;

        myRigidbody2D.isKinematic = true;
        myRigidbody2D.velocity = Vector2.zero;
        transform.position = new Vector3(bed.bedPosition.x, bed.bedPosition.y, transform.position.z);

        myHead.SleepyTime(true, bed.thisBedDirection);
        myHead.CloseEyes(true);
        myFace.SleepyTime(true, bed.thisBedDirection);

        //lie down the bed's way (hats and accessories turn the same way)
        transform.rotation = Quaternion.identity;
        if (bed.thisBedDirection == ENV_Bed.bedDirection.left)
        {
            transform.Rotate(new Vector3(0, 0, 90));
        }
        else if (bed.thisBedDirection == ENV_Bed.bedDirection.right)
        {
            transform.Rotate(new Vector3(0, 0, -90));
        }

        SetSortingLayer("HiddenDoll", bed.OrderInBed);
    }

    void LeaveBed()
    {
        //the bed may have gone with its level (picked from the drawer on the other level): clear it in PERSISTENCE
        if (myBed != null)
        {
            myBed.DisconnectDollFromBed();
        }
        else
        {
            ClearMyBedInPersistence();
        }
        myBed = null;
        OnBed = false;

        ENV_Bed.bedDirection sleepingDirection = myHead.directionDollIsSleeping;
        myHead.SleepyTime(false, sleepingDirection);
        myHead.CloseEyes(false);
        myFace.SleepyTime(false, sleepingDirection);

        transform.rotation = Quaternion.identity;
    }

    //called by PERSIST_Doll_0N on level 2 when a sleeping doll is put back at its last position
    public void ResetDollInBed()
    {
        ENV_Bed bed = FindMyBed();

        if (bed != null)
        {
            myBed = bed;
            bed.isOccupied = true;
            bed.dollInBed = gameObject;
            SetSortingLayer("HiddenDoll", bed.OrderInBed);
        }
        else
        {
            Debug.Log("Problem inside Doll_Controller > ResetDollInBed");
        }
    }

    ENV_Bed FindMyBed()
    {
        PERSISTENCE persistence = PERSISTENCE.instance;
        Transform bedTransform = null;

        if (persistence.isOccupiedBed01 && persistence.dollInBed01 == dollID)
        {
            bedTransform = persistence.transformBed01;
        }
        else if (persistence.isOccupiedBed02 && persistence.dollInBed02 == dollID)
        {
            bedTransform = persistence.transformBed02;
        }
        else if (persistence.isOccupiedBed03 && persistence.dollInBed03 == dollID)
        {
            bedTransform = persistence.transformBed03;
        }
        else if (persistence.isOccupiedBed04 && persistence.dollInBed04 == dollID)
        {
            bedTransform = persistence.transformBed04;
        }

        if (bedTransform != null)
        {
            return bedTransform.GetComponent<ENV_Bed>();
        }
        return null;
    }

    void ClearMyBedInPersistence()
    {
        PERSISTENCE persistence = PERSISTENCE.instance;

        if (persistence.isOccupiedBed01 && persistence.dollInBed01 == dollID)
        {
            persistence.isOccupiedBed01 = false;
            persistence.dollInBed01 = 0;
        }
        if (persistence.isOccupiedBed02 && persistence.dollInBed02 == dollID)
        {
            persistence.isOccupiedBed02 = false;
            persistence.dollInBed02 = 0;
        }
        if (persistence.isOccupiedBed03 && persistence.dollInBed03 == dollID)
        {
            persistence.isOccupiedBed03 = false;
            persistence.dollInBed03 = 0;
        }
        if (persistence.isOccupiedBed04 && persistence.dollInBed04 == dollID)
        {
            persistence.isOccupiedBed04 = false;
            persistence.dollInBed04 = 0;
        }
    }
    #endregion

    #region Character Drawer
    void PutDollInCD()
    {
        myRigidbody2D.isKinematic = true;
        myRigidbody2D.velocity = Vector2.zero;

        transform.position = myCDSlot.dollPosition;
        transform.parent = myCDSlot.transform;

        isInCD = true;
        myCDSlot.UpdateDollOccupancy(true, myCDTab);

        //the tab of my slot isn't showing: hide like the slot hides the dolls of other tabs
        if (!myCDSlotActive)
        {
            gameObject.SetActive(false);
        }
    }

    void LeaveCD()
    {
        if (isInCD || isWaitingInCD)
        {
            myCDSlot.UpdateDollOccupancy(false, myCDTab);
        }
        isInCD = false;
        isWaitingInCD = false;

        transform.parent = null;
    }

    //called by PERSIST_Doll_0N when the loaded level isn't the doll's: the doll waits in its drawer slot
    public void DollInCDOnSceneChange()
    {
        if (isInCD) //already in its slot
        {
            return;
        }

        if (!isWaitingInCD)
        {
            sortingLayerBeforeCD = mySortingGroup.sortingLayerName;
            sortingOrderBeforeCD = mySortingGroup.sortingOrder;
            positionBeforeCD = transform.position;
            isWaitingInCD = true;
        }

        //not isInCD: PERSIST_Doll_0N puts the doll back at its last position on its own level
        overCharacterDrawer = true;

        myRigidbody2D.isKinematic = true;
        myRigidbody2D.velocity = Vector2.zero;

        //stands in the drawer, PERSIST_Doll_0N seats it again
        if (OnChair)
        {
            myBody.DollHasBeenSeated(false);
        }

        transform.position = myCDSlot.dollPosition;
        transform.parent = myCDSlot.transform;
        myCDSlot.UpdateDollOccupancy(true, myCDTab);

        SetSortingLayer("Selected", sortingOrderBeforeCD);

        //hide like a doll put into the drawer
        if (!myCDSlotActive)
        {
            gameObject.SetActive(false);
        }
    }
    #endregion

    #region Props
    public void UpdateHeldPropStatus(Doll_Arm.side armSide, bool isHoldingProp, bool propIsUnpurchased)
    {
        if (armSide == Doll_Arm.side.left)
        {
            holdingPropInLeftPaw = isHoldingProp;
        }
        else if (armSide == Doll_Arm.side.right)
        {
            holdingPropInRightPaw = isHoldingProp;
        }
    }

    public void PushTrolley(bool isPushing)
    {
        isPushingTrolley = isPushing;
    }
    #endregion

    void SetSortingLayer(string layerName, int orderInLayer)
    {
        mySortingGroup.sortingLayerName = layerName;
        mySortingGroup.sortingOrder = orderInLayer;
        if (myRigSortingGroup != null)
        {
            myRigSortingGroup.sortingLayerName = layerName;
        }

        //hats and accessories put on the doll take this layer
        myHead.dollSortingGroup = layerName;
        myFace.dollSortingGroup = layerName;
    }

    void OnTriggerEnter2D(Collider2D otherCollider)
    {
        if (otherCollider.GetComponent<ENV_Seat>())
        {
            seatUnderDoll = otherCollider.GetComponent<ENV_Seat>();
        }
        else if (otherCollider.GetComponent<ENV_Bed>())
        {
            bedUnderDoll = otherCollider.GetComponent<ENV_Bed>();
        }
        else if (otherCollider.tag == "CharacterDrawer")
        {
            overCharacterDrawer = true;
        }
    }

    void OnTriggerExit2D(Collider2D otherCollider)
    {
        if (seatUnderDoll != null && otherCollider.gameObject == seatUnderDoll.gameObject)
        {
            seatUnderDoll = null;
        }
        else if (bedUnderDoll != null && otherCollider.gameObject == bedUnderDoll.gameObject)
        {
            bedUnderDoll = null;
        }
        else if (otherCollider.tag == "CharacterDrawer" && !isInCD && !isWaitingInCD)
        {
            //a doll parked in the drawer stays "over" it until picked up
            overCharacterDrawer = false;
        }
    }
}
