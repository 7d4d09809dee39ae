#region  list of namespaces
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
#endregion
/// <summary>
/// the task of this object is to remember which beds in LEVEL_02 are occupied or to free them (once) 
/// when an object from LEVEL_02 was collected. it also remember which doll was in which bed saving 
/// then the actions... later each time the player come back to LEVEL_02 it spawns a doll into its bed... 
/// this script also remembers the content of the washing machines and the amount of laundry out of the
/// 5 washing machines in each level, then sends it to the dolls CD.
/// WELCOME TO SPAGHETTIland!
/// </summary>
public class PERSISTENCE : MonoBehaviour
{
	/// <summary>
	/// Single instance kept alive across scene loads; set by the first Awake and never replaced
	/// while it exists.
	/// </summary>
	public static PERSISTENCE instance;               //<-----<< SINGELTON PATTERN

	public GameObject Screen01;
	public GameObject Screen02;
	public GameObject FullScreenPanel;
	public UI_Star_Meter myStarMeter;
	public UI_Reward_Meter myRewardMeter;
	public Button PlayAdButton;
	public GameObject LoadingCurtain;
	public Transform PropsParent;

	[Header ("Washing Machine Container Slots")]
	public GameObject firstProp;                           // a container to remember the items put into the washing machines
	public GameObject secondProp;
	public GameObject thirdProp;
	public GameObject fourthProp;
	public GameObject fifthProp;

	public int slotsFilled;
	public GameObject WashingMachine;

	[Header ("Occupied bed slots")]
	public bool isOccupiedBed01;             // a container to remember the dolls in their beds when they dont use stairs anymore
	public bool isOccupiedBed02;
	public bool isOccupiedBed03;
	public bool isOccupiedBed04;

	public int dollInBed01;
	public int dollInBed02;
	public int dollInBed03;
	public int dollInBed04;

	public Transform transformBed01;
	public Transform transformBed02;
	public Transform transformBed03;
	public Transform transformBed04;

	private void OnEnable()
	{
		// Paired with the removal in OnDisable, so a destroyed duplicate stops receiving
		// sceneLoaded.
		SceneManager.sceneLoaded += OnLevelFinishedLoading;
	}
	private void OnDisable()
	{
		SceneManager.sceneLoaded -= OnLevelFinishedLoading;
	}
	private void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
	{
		// Camera.main belongs to the scene just loaded, so the reference is refreshed on every
		// load.
		myRewardMeter.mainCamera = Camera.main;
		if (SceneManager.GetActiveScene().buildIndex == 1)
		{
			myRewardMeter.DeliveryManAnimator = FindObjectOfType<ENV_FrontDoor>().frontDoorAnimator;
			// Listeners are cleared first so repeated loads don't stack handlers, and the button
			// always calls the MON_Ads of the current scene.
			PlayAdButton.onClick.RemoveAllListeners();
			PlayAdButton.onClick.AddListener(FindObjectOfType<MON_Ads>().ShowRewardedAd);
		}
		if (SceneManager.GetActiveScene().buildIndex == 2)
		{
			PlayAdButton.onClick.RemoveAllListeners();
			PlayAdButton.onClick.AddListener(FindObjectOfType<MON_Ads>().ShowRewardedAd);
		}
	}
	private void PressButton()
	{
		FindObjectOfType<MON_Ads>().ShowRewardedAd();
	}
	private void Awake()
	{
		// The first copy survives loads; any copy met later destroys itself, so the fields keep
		// the first object's state.
		if (instance == null)
		{
			DontDestroyOnLoad(gameObject);
			instance = this;
		}
		else if (instance != this)
		{
			Destroy(gameObject);
		}

	}
}
