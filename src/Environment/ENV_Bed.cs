/*
 * Keeps a bed's occupancy in step with the PERSISTENCE singleton so a doll in bed survives scene
 * loads. Each bed maps its bedNumber, 1 to 4, onto its own set of PERSISTENCE fields, and other
 * numbers only log. On enable it registers its transform and subscribes to sceneLoaded; after each
 * load it reads its slot back and, if occupied, finds the doll's persistent GameObject by doll
 * number. Connecting writes only to PERSISTENCE, while the disconnect methods clear both
 * PERSISTENCE and the local fields.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ENV_Bed : MonoBehaviour {
    public int bedNumber;
    public bool isOccupied;
    public enum bedDirection { left, right };
    public enum blanketColour { red, green };
    public Vector2 bedPosition;
    public GameObject dollInBed;
    public int OrderInBed;

    public blanketColour thisBlanketColour;
    public bedDirection thisBedDirection;

	/// <summary>
	/// Paired with the unsubscribe in OnDisable, so a disabled bed receives no scene-load
	/// callbacks.
	/// </summary>
	void OnEnable()
	{
		SceneManager.sceneLoaded += OnLevelFinishedLoading; 
		PersistMyTransfrom ();	
	}

	void OnDisable()
	{
		SceneManager.sceneLoaded -= OnLevelFinishedLoading;
	}

	void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
	{
		// Example: bedNumber 2 with isOccupiedBed02 true and dollInBed02 set to 5 sets isOccupied,
		// then points dollInBed at PERSIST_Doll_05's object.
		switch (bedNumber) {
		case 1:
			isOccupied = PERSISTENCE.instance.isOccupiedBed01;
			if (isOccupied){
				ReconnectDollWithBed(PERSISTENCE.instance.dollInBed01);
			}
			break;
		case 2:
			isOccupied = PERSISTENCE.instance.isOccupiedBed02;
			if (isOccupied){
				ReconnectDollWithBed(PERSISTENCE.instance.dollInBed02);
			}
			break;
		case 3:
			isOccupied = PERSISTENCE.instance.isOccupiedBed03;
			if (isOccupied){
				ReconnectDollWithBed(PERSISTENCE.instance.dollInBed03);
			}
			break;
		case 4:
			isOccupied = PERSISTENCE.instance.isOccupiedBed04;
			if (isOccupied){
				ReconnectDollWithBed(PERSISTENCE.instance.dollInBed04);
			}
			break;
		default:
			Debug.Log ("Problem inside ENV_Bed > OnLevelFinishedLoading");
			break;
		}
	}

	void ReconnectDollWithBed(int dollNumber)
	{
		// Doll numbers 1 to 6 each map to their own persistent singleton; any other number logs
		// and leaves dollInBed unchanged.
		switch (dollNumber) {
		case 1:
			dollInBed = PERSIST_Doll_01.instance.gameObject;
			break;
		case 2:
			dollInBed = PERSIST_Doll_02.instance.gameObject;
			break;
		case 3:
			dollInBed = PERSIST_Doll_03.instance.gameObject;
			break;
		case 4:
			dollInBed = PERSIST_Doll_04.instance.gameObject;
			break;
		case 5:
			dollInBed = PERSIST_Doll_05.instance.gameObject;
			break;
		case 6:
			dollInBed = PERSIST_Doll_06.instance.gameObject;
			break;
		default:
			Debug.Log ("Problem inside ENV_Bed > ReconnectDollWithBed");
			break;
		}
	}

	/// <summary>
	/// isOccupied and dollInBed on this component are not set here; the next scene-load callback
	/// fills them in from PERSISTENCE.
	/// </summary>
	public void ConnectDollWithBed(int dollNumber)
	{
		switch (bedNumber) {
		case 1:
			PERSISTENCE.instance.dollInBed01 = dollNumber;
			PERSISTENCE.instance.isOccupiedBed01 = true;
			break;
		case 2:
			PERSISTENCE.instance.dollInBed02 = dollNumber;
			PERSISTENCE.instance.isOccupiedBed02 = true;
			break;
		case 3:
			PERSISTENCE.instance.dollInBed03 = dollNumber;
			PERSISTENCE.instance.isOccupiedBed03 = true;
			break;
		case 4:
			PERSISTENCE.instance.dollInBed04 = dollNumber;
			PERSISTENCE.instance.isOccupiedBed04 = true;
			break;
		default:
			Debug.Log ("Problem inside ENV_Bed > ReconnectDollWithBed");
			break;
		}

	}

	/// <summary>
	/// Stores the Transform reference itself, not a copy of its values, in this bed's slot.
	/// </summary>
	public void PersistMyTransfrom()
	{
		switch (bedNumber) {
		case 1:
			PERSISTENCE.instance.transformBed01 = this.gameObject.transform;
			break;
		case 2:
			PERSISTENCE.instance.transformBed02 = this.gameObject.transform;
			break;
		case 3:
			PERSISTENCE.instance.transformBed03 = this.gameObject.transform;
			break;
		case 4:
			PERSISTENCE.instance.transformBed04 = this.gameObject.transform;
			break;
		default:
			Debug.Log ("Problem inside ENV_Bed > ReconnectDollWithBed");
			break;
		}
	}

	public void DisconnectDollFromBed()
	{
		isOccupied = false;
		dollInBed = null;
		switch (bedNumber) {
		case 1:
			// Zero is written as the doll number when a bed is emptied.
			PERSISTENCE.instance.dollInBed01 = 0;
			PERSISTENCE.instance.isOccupiedBed01 = false;
			break;
		case 2:
			PERSISTENCE.instance.dollInBed02 = 0;
			PERSISTENCE.instance.isOccupiedBed02 = false;
			break;
		case 3:
			PERSISTENCE.instance.dollInBed03 = 0;
			PERSISTENCE.instance.isOccupiedBed03 = false;
			break;
		case 4:
			PERSISTENCE.instance.dollInBed04 = 0;
			PERSISTENCE.instance.isOccupiedBed04 = false;
			break;
		default:
			Debug.Log ("Problem inside ENV_Bed > ReconnectDollWithBed");
			break;
		}
	}

	public void DisconnectSpecificDollFromBed(int dollNumber)
	{
		// if that doll is in this bed
		switch (bedNumber) {
		case 1:
			// The slot is cleared only when it is occupied by this exact doll number; for any
			// other doll nothing changes.
			if (PERSISTENCE.instance.isOccupiedBed01 && dollNumber == PERSISTENCE.instance.dollInBed01) {
				PERSISTENCE.instance.dollInBed01 = 0;
				PERSISTENCE.instance.isOccupiedBed01 = false;
				isOccupied = false;
				dollInBed = null;
			}
			break;
		case 2:
			if (PERSISTENCE.instance.isOccupiedBed02 && dollNumber == PERSISTENCE.instance.dollInBed02) {
				PERSISTENCE.instance.dollInBed02 = 0;
				PERSISTENCE.instance.isOccupiedBed02 = false;
				isOccupied = false;
				dollInBed = null;
			}
			break;
		case 3:
			if (PERSISTENCE.instance.isOccupiedBed03 && dollNumber == PERSISTENCE.instance.dollInBed03) {
				PERSISTENCE.instance.dollInBed03 = 0;
				PERSISTENCE.instance.isOccupiedBed03 = false;
				isOccupied = false;
				dollInBed = null;
			}
			break;
		case 4:
			if (PERSISTENCE.instance.isOccupiedBed04 && dollNumber == PERSISTENCE.instance.dollInBed04) {
				PERSISTENCE.instance.dollInBed04 = 0;
				PERSISTENCE.instance.isOccupiedBed04 = false;
				isOccupied = false;
				dollInBed = null;
			}
			break;
		default:
			Debug.Log ("Problem inside ENV_Bed > DisconnectSpecificDollFromBed");
			break;
		}
	}

    void OnTriggerEnter2D(Collider2D otherCollider)
    {
        if (otherCollider.gameObject.tag == "Butt") {
        }
    }

    void OnTriggerExit2D(Collider2D otherCollider)
    {
        // Only the local fields are cleared when the stored doll leaves the trigger; the
        // PERSISTENCE slot stays as it was.
        if (otherCollider.gameObject == dollInBed) {
            isOccupied = false;
            dollInBed = null;
        } 
    }
}
