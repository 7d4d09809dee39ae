#region  list of namespaces
using UnityEngine;
using UnityEngine.SceneManagement;
#endregion
/// <summary>
/// this script checks the scene index whenever a level is loaded and reacts accordingly in 2 ways
/// 1) it detects a scene change in matching levels and fixes the position
///     the single doll has when walking down or upstairs
/// 2) it also relocates the doll in the middle of the level when the CD closes DOWNstairs
///     AND when a doll dont get stuck it the closet at the last doll position
/// WELCOME TO SPAGHETTIland!
/// </summary>
public class PERSIST_Doll_05 : MonoBehaviour
{
	/// <summary>
	/// The first instance survives scene loads. Any later copy destroys its own object in Awake.
	/// </summary>
	public static PERSIST_Doll_05 instance;               //<-----<< SINGELTON PATTERN

	public int dollIsOnLevel;
	public Vector3 lastPosition;
	public Vector3 hiddenPosition;
	public Doll_Controller MyDoll;

	private void OnEnable()
	{
		SceneManager.sceneLoaded += OnLevelFinishedLoading;
	}
	private void OnDisable()
	{
		SceneManager.sceneLoaded -= OnLevelFinishedLoading;
	}
	private void Awake()
	{
		lastPosition = transform.position;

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
	/// <summary>
	/// Runs after every scene load and needs MyDoll assigned. Build indices other than 1 and 2 only
	/// update dollIsOnLevel.
	/// </summary>
	private void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
	{
		dollIsOnLevel = MyDoll.currentLevel;      // if the CD is closed this variable returns the last played level  


		if (!MyDoll.overCharacterDrawer)         // doll is seen
		{
			if (!MyDoll.isOnStaircase)          // doll didnt use the stairs
			{
				if (SceneManager.GetActiveScene().buildIndex == 1)
				{
					// Same level restores lastPosition. The other level saves the current position
					// and hands the doll to DollInCDOnSceneChange.
					if (dollIsOnLevel == 1)
					{
						transform.position = lastPosition;
						transform.localScale = new Vector2(1.0f, 1.0f);
					}
					else if (dollIsOnLevel == 2)
					{
						lastPosition = this.transform.position;
						MyDoll.DollInCDOnSceneChange();
					}
				}
				else if (SceneManager.GetActiveScene().buildIndex == 2)
				{
					if (dollIsOnLevel == 2)
					{
						transform.position = lastPosition;
						transform.localScale = new Vector2(1.0f, 1.0f);
					}
					else if (dollIsOnLevel == 1)
					{
						lastPosition = this.transform.position;
						MyDoll.DollInCDOnSceneChange();
					}
				}
			}
			else if (MyDoll.isOnStaircase)  // doll DID use the stairs
			{
				// After the stairs, the doll belongs to the scene that just loaded.
				dollIsOnLevel = SceneManager.GetActiveScene().buildIndex;      //--- HERE WE SET SCENE INDEX with staircase ---

				if (SceneManager.GetActiveScene().buildIndex == 1)                        // to 1 preset
				{
					Vector3 currentPosition = this.transform.position;
					switch (MyDoll.FloorLayer)
					{
						case 54:
							// Only FloorLayer 54, 55 and 56 move the doll. The x shift here is
							// undone by the index-2 branch on the same FloorLayer (on 55: 10 →
							// 1.58 → 10), and y is set to a fixed value.
							transform.position = new Vector3(currentPosition.x - 7.82f, 0.56f, -3);
							break;
						case 55:
							transform.position = new Vector3(currentPosition.x - 8.42f, -0.39f, -3);
							break;
						case 56:
							transform.position = new Vector3(currentPosition.x - 9.05f, -1.53f, -3);
							break;
					}
				}
				else if (SceneManager.GetActiveScene().buildIndex == 2)                   //  to presets
				{
					Vector3 currentPosition = this.transform.position;
					switch (MyDoll.FloorLayer)
					{
						case 54:
							transform.position = new Vector3(currentPosition.x + 7.82f, -1.34f, -3);
							break;
						case 55:
							transform.position = new Vector3(currentPosition.x + 8.42f, -1.86f, -3);
							break;
						case 56:
							transform.position = new Vector3(currentPosition.x + 9.05f, -2.34f, -3);
							break;
					}
				}
			}
		}
		else if (MyDoll.overCharacterDrawer)
		{

			if (SceneManager.GetActiveScene().buildIndex == 1)
			{
				if ((dollIsOnLevel == 1) && !MyDoll.isInCD)
				{
					// Unparented first, so the scale reset below is not relative to a parent.
					transform.parent = null;
					transform.position = lastPosition;
					transform.localScale = new Vector2(1.0f, 1.0f);
					MyDoll.overCharacterDrawer = false;
					if (MyDoll.OnChair)
					{
						MyDoll.myBody.DollHasBeenSeated(true);
					}
					if (MyDoll.OnBed)
					{
						MyDoll.mySortingGroup.sortingLayerName = "HiddenDoll";
					}
				}
				else if (dollIsOnLevel == 2)
				{
					lastPosition = transform.position;
					MyDoll.DollInCDOnSceneChange();
				}
			}
			else if (SceneManager.GetActiveScene().buildIndex == 2)
			{
				if ((dollIsOnLevel == 2) && !MyDoll.isInCD)
				{
					transform.parent = null;
					transform.position = lastPosition;
					transform.localScale = new Vector2(1.0f, 1.0f);
					MyDoll.overCharacterDrawer = false;
					if (MyDoll.OnChair)
					{
						MyDoll.myBody.DollHasBeenSeated(true);
					}
					if (MyDoll.OnBed)
					{
						// Only on this index is the bed state reset before the sorting layer
						// changes.
						MyDoll.ResetDollInBed();
						MyDoll.mySortingGroup.sortingLayerName = "HiddenDoll";
					}
				}
				else if (dollIsOnLevel == 1)
				{
					lastPosition = this.transform.position;
					MyDoll.DollInCDOnSceneChange();

				}
			}
		}
	}
}
