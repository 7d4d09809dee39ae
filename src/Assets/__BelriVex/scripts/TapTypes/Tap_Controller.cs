/*
 * Routes a tap on a scene object to one behaviour chosen in the Inspector. Each trigger flag names
 * a kind of tappable thing; Awake caches the single matching component, and OnTap calls that
 * component's action. Both methods test the flags in the same order, so if several flags are set
 * only the first one in that order is cached and acted on. Keeping the two chains in step stops
 * OnTap from reaching a field that Awake left null.
 */
using UnityEngine;

public class Tap_Controller : MonoBehaviour {

	// Tap Types ///////////////////////////////////////////////////////////

	public bool triggerAnimation;
	public bool triggerLamp;
	public bool triggerBin;
	public bool triggerPanel;
	public bool triggerDoor;
	public bool triggerHob;
	public bool triggerStaircaseButton;
	public bool triggerTab;
	public bool triggerWindow;
	public bool triggerSE;
	public bool triggerDoubleDoor;
	public bool triggerBathtub;
    public bool triggerToiletPaper;
    public bool triggerPurchase;
    public bool triggerOpenBag;
    public bool triggerXmasTree;
    public bool triggerFireplace;
    public bool triggerRadio;
    public bool triggerAd;
	public bool triggerXmasTreeAd;
	public bool triggerXmasPresent;
	public bool triggerXmasServingDish;
    public bool triggerStarCollection;


    // Environment Components ////////////////////////////////////////////////
    private ENV_TriggerAnimation myAnimation;
	/// <summary>
	/// Each field is filled only when its flag is the first one set; the others stay null for the
	/// object's lifetime.
	/// </summary>
	private ENV_Lamp myLamp;
	private ENV_Bin myBin;
	private MON_Ads myPanel;
	private ENV_Door myDoor;
	private ENV_Hob_Burners myBurners;
	private UI_CharacterDrawer_Tab myTab;
	private ENV_Window myWindow;  
	private ENV_SE mySE;
	private ENV_DoubleDoor myDoubleDoor;
	private ENV_Bathtub myBathtub;
	private ENV_ToiletRollHolder myToiletRollHolder;
	private ENV_XmasTree myXmasTree;
	private ENV_Fireplace myFireplace;
	private Prop_ShoppingBag myPropShoppingBag;
	private ENV_Radio myRadio;
	private XMAS_TV myXmasTv;
	private XMAS_TreeButton myXmasTreeButton;
	private XMAS_Present myXmasPresent;
	private XMAS_Dinner_CoveredDish myCoveredDish;


	//UI Components
	private UI_SceneChange mySceneChange;

    //Collect Components
    private ECON_StarGameObject myStarGameObject;


    // Use this for initialization
    void Awake () {
        
		// Flags are read once here, so turning a different flag on after Awake leaves its
		// component field unset, and a later tap on that branch would hit a null reference.
		if (triggerAnimation)
        {
            myAnimation = GetComponent<ENV_TriggerAnimation>();
        }
        else if (triggerLamp)
        {
            myLamp = GetComponent<ENV_Lamp>();
        }
		else if (triggerBin)
        {
            myBin = GetComponent<ENV_Bin>();
        }
		else if (triggerPanel)
        {
            myPanel = GetComponent<MON_Ads>();
        }
		else if (triggerDoor)
        {
            // Door, double door, bathtub, toilet roll holder and shopping bag are looked up with
            // GetComponentInParent, so the tap collider can sit on a child of the object that owns
            // the behaviour; the rest must be on this same GameObject.
            myDoor = GetComponentInParent<ENV_Door>();
        }
		else if (triggerHob)
        {
            myBurners = GetComponent<ENV_Hob_Burners>();
        }
		else if (triggerTab)
        {
            myTab = GetComponent<UI_CharacterDrawer_Tab>();
        }
		else if (triggerWindow)
        {
            myWindow = GetComponent<ENV_Window>();
        }
		else if (triggerSE)
        {
            mySE = GetComponent<ENV_SE>();
        }
		else if (triggerDoubleDoor)
        {
			myDoubleDoor = GetComponentInParent<ENV_DoubleDoor>();
        }
		else if (triggerBathtub)
        {
			myBathtub = GetComponentInParent<ENV_Bathtub>();
        }
		else if (triggerToiletPaper)
        {
            myToiletRollHolder = GetComponentInParent<ENV_ToiletRollHolder>();
        }
        else if (triggerOpenBag)
        {
            myPropShoppingBag = GetComponentInParent<Prop_ShoppingBag>();
        }
        else if (triggerXmasTree)
        {
            myXmasTree = GetComponent<ENV_XmasTree>();
        }
        else if (triggerFireplace)
        {
            myFireplace = GetComponent<ENV_Fireplace>();
        }
        else if (triggerRadio)
        {
            myRadio = GetComponent<ENV_Radio>();
        }
        else if (triggerAd)
        {
            myXmasTv = GetComponent<XMAS_TV>();
        }
        else if (triggerXmasTreeAd)
        {
            myXmasTreeButton = GetComponent<XMAS_TreeButton>();
        }
        else if (triggerXmasPresent)
        {
            myXmasPresent = GetComponent<XMAS_Present>();
        }
        else if (triggerXmasServingDish)
        {
            myCoveredDish = GetComponent<XMAS_Dinner_CoveredDish>();
        }
        else if (triggerStaircaseButton)
        {
            // The staircase button reuses the UI scene changer rather than an environment
            // component.
            mySceneChange = GetComponent<UI_SceneChange>();
        }
        else if (triggerStarCollection)
        {
            myStarGameObject = GetComponent<ECON_StarGameObject>();
        }

    }


	/// <summary>
	/// Called per tap; assumes Awake has already cached the component for whichever flag is set
	/// first. With no flag set it does nothing.
	/// </summary>
	public void OnTap()
	{
        if (triggerAnimation)
        {
            myAnimation.TriggerAnimation();
        }
        else if (triggerLamp)
        {
            myLamp.FlipLampState();
        }

		else if (triggerBin)
        {
            myBin.FlipBinLid();   
        }

		else if (triggerPanel)
        {
            myPanel.ShowPanel();
        }

		else if (triggerDoor)
        {
            myDoor.ActivateDoor();
        }

		else if (triggerHob)
        {
            myBurners.ActivateBurners();
        }

		else if (triggerTab)
        {
            myTab.ShowPanel(); 
        }

		else if (triggerWindow)
        {
            myWindow.ActivateWindow();
        }

		else if (triggerSE)
        {
            mySE.ActivateSE();
        }

		else if (triggerDoubleDoor)
        {
			myDoubleDoor.ActivateDoubleDoor();
        }

		else if (triggerBathtub)
        {
			myBathtub.ActivateBathtub();
        }
        else if (triggerToiletPaper)
        {
        }
        else if (triggerOpenBag)
        {
			// Tapping a shopping bag empties it through its Prop_ShoppingBag.
			myPropShoppingBag.RemoveItemsFromBag();
        }
        else if (triggerXmasTree)
        {
			myXmasTree.SwitchOnXmasLights();
        }
        else if (triggerFireplace)
        {
			myFireplace.ActivateFlame();
        }
        else if (triggerRadio)
        {
			myRadio.PlayRadio();
        }
        else if (triggerAd)
        {
			// The triggerAd flag drives the Christmas TV's rewarded ad, while triggerPanel handles
			// MON_Ads.
			myXmasTv.ShowRewardedAd();
        }
        else if (triggerXmasTreeAd)
        {
			myXmasTreeButton.PressButton();
        }
        else if (triggerXmasPresent)
        {
			myXmasPresent.UnWrapGift();
        }
        else if (triggerXmasServingDish)
        {
			myCoveredDish.UncoverDish();
        }

        else if (triggerStaircaseButton)
        {
            // The target scene is decided inside UI_SceneChange, not here.
            mySceneChange.ChangeScene();

        }
        else if (triggerStarCollection)
        {
            // Collectible stars report through ECON_StarGameObject.SendInfo instead of a visual
            // action.
            myStarGameObject.SendInfo();
        }

    }
}
