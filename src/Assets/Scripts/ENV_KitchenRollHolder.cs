using UnityEngine;
using UnityEngine.SceneManagement;

public class ENV_KitchenRollHolder : MonoBehaviour
{
	public int sheetsRemaining;
	public bool empty;
	public int holderIsOnLevel = 1;

	[Header("Sprites for Door")]
	public Sprite emptyRoll;
	public Sprite fullRoll;
	[Header("References to Components")]
	public SpriteRenderer mySpriteRenderer;
	public Collider2D myCollider;
	public Prop_KitchenPaper_Sheet mySheetOfKitchenPaper;

	public static ENV_KitchenRollHolder instance;

	CircleCollider2D myCircleCollider2D;

	void OnEnable()
	{
		//Tell our ‘OnLevelFinishedLoading’ function to start listening for a scene change as soon as this script is enabled.
		SceneManager.sceneLoaded += OnLevelFinishedLoading;
	}

	void OnDisable()
	{
		//Tell our ‘OnLevelFinishedLoading’ function to stop listening for a scene change as soon as this script is disabled.
		SceneManager.sceneLoaded -= OnLevelFinishedLoading;
	}

	/// <summary>
	/// Only the first holder persists across scenes and later copies destroy themselves.
	/// </summary>
	void Awake()
	{
		myCircleCollider2D = GetComponent<CircleCollider2D>();

		// Remember to tell Unity not to destroy this when scene is unloaded.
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
	

	// Show the holder only on the level it belongs to
	void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
	{
		// Hides with scale 0 and a disabled collider rather than deactivating, so OnDisable never
		// drops the sceneLoaded subscription. Scenes other than 1 and 2 leave it unchanged.
		if (SceneManager.GetActiveScene().buildIndex == 1)
		{
			if (holderIsOnLevel == 1)
			{
				gameObject.transform.localScale = new Vector3(1, 1, 1);
				myCircleCollider2D.enabled = true;
			}
			else if (holderIsOnLevel == 2)
			{
				gameObject.transform.localScale = new Vector3(0, 0, 0);
				myCircleCollider2D.enabled = false;
			}
		}
		else if (SceneManager.GetActiveScene().buildIndex == 2)
		{
			if (holderIsOnLevel == 2)
			{
				gameObject.transform.localScale = new Vector3(1, 1, 1);
				myCircleCollider2D.enabled = true;
			}
			else if (holderIsOnLevel == 1)
			{
				gameObject.transform.localScale = new Vector3(0, 0, 0);
				myCircleCollider2D.enabled = false;
			}
		}
	}

	public void DispenseSheetOfKitchenPaper()
	{		
		// Decremented before spawning, so the call that brings the count to 0 still dispenses a
		// sheet and then marks the roll empty.
		sheetsRemaining -- ;
		// Instantiate a sheet of kitchen paper and add it to the props
		GameObject newSheetObject = Instantiate(mySheetOfKitchenPaper.gameObject);
		newSheetObject.transform.position = this.transform.position;
		newSheetObject.transform.parent = PERSIST_PROPS.instance.gameObject.transform;
		PERSIST_PROPS.instance.allProps.Add(newSheetObject);

        if (sheetsRemaining > 0)
        {
			newSheetObject.transform.position = this.transform.position;
		}
		else if (sheetsRemaining <= 0)
        {
			// kitchen roll is empty, show the empty roll sprite
			empty = true;
			mySpriteRenderer.sprite = emptyRoll;
		}
    }

	public void ReplaceKitchenRoll()
	{
		empty = false;
		// Refilling sets 10 sheets and spawns one sheet at the holder straight away.
		sheetsRemaining = 10;		
		mySpriteRenderer.sprite = fullRoll;
		GameObject newSheetObject = Instantiate(mySheetOfKitchenPaper.gameObject);
		newSheetObject.transform.position = this.transform.position;
		newSheetObject.transform.parent = PERSIST_PROPS.instance.gameObject.transform;
		PERSIST_PROPS.instance.allProps.Add(newSheetObject);
	}


	/// <summary>
	/// Tells a roll tagged KitchenRoll whether it is over this holder and whether the holder is
	/// empty. That object needs Prop_KitchenPaper_Roll.
	/// </summary>
	void OnTriggerEnter2D(Collider2D otherCollider)
	{
		if (otherCollider.tag == "KitchenRoll")
		{
			otherCollider.GetComponent<Prop_KitchenPaper_Roll>().OverHolder(true, myCollider, empty);
		}
	}

	void OnTriggerExit2D(Collider2D otherCollider)
	{
		if (otherCollider.tag == "KitchenRoll")
		{
			otherCollider.GetComponent<Prop_KitchenPaper_Roll>().OverHolder(false, myCollider, empty);
		}
	}
}
