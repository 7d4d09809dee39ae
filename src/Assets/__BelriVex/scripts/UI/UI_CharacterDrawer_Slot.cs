/*
 * Keeps one drawer slot's state across seven tabs: for each tab a locked flag, an occupied flag, a
 * closed-box sprite and a doll. ChangeTab runs when a tab is chosen, and UI_CharacterDrawer_Tab
 * calls it on its five slots. It first marks only the new tab's doll as holding the active slot,
 * then hides the dolls of every unlocked occupied tab, and finally shows either the locked sprite
 * or the new tab's doll. UpdateDollOccupancy records changes but does not alter what is shown
 * until the next ChangeTab.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_CharacterDrawer_Slot : MonoBehaviour {

	public int slotID;

	public Vector3 dollPosition;

	public SpriteRenderer closedBoxSpriteRenderer;

	/// <summary>
	/// Tab numbers 1 to 7 map to the fields ending 01 to 07 in each of the four groups below.
	/// </summary>
	[Header("Occupancy of Slot On Each Tab")]
	public bool isOccupiedOnTab01;
	public bool isOccupiedOnTab02;
	public bool isOccupiedOnTab03;
	public bool isOccupiedOnTab04;
	public bool isOccupiedOnTab05;
	public bool isOccupiedOnTab06;
	public bool isOccupiedOnTab07;

	[Header("Locked Status of Slot On Each Tab")]
	public bool isLockedOnTab01;
	public bool isLockedOnTab02;
	public bool isLockedOnTab03;
	public bool isLockedOnTab04;
	public bool isLockedOnTab05;
	public bool isLockedOnTab06;
	public bool isLockedOnTab07;

	[Header("Reference to Sprites for Closed Slots")]
	public Sprite tab01Sprite;
	public Sprite tab02Sprite;
	public Sprite tab03Sprite;
	public Sprite tab04Sprite;
	public Sprite tab05Sprite;
	public Sprite tab06Sprite;
	public Sprite tab07Sprite;

	[Header("Reference to Dolls On Each Tab")]
	public Doll_Controller tab01Doll;
	public Doll_Controller tab02Doll;
	public Doll_Controller tab03Doll;
	public Doll_Controller tab04Doll;
	public Doll_Controller tab05Doll;
	public Doll_Controller tab06Doll;
	public Doll_Controller tab07Doll;


	/// <summary>
	/// Accepts tab numbers 1 to 7; any other value only logs an error and changes nothing.
	/// </summary>
	public void UpdateDollOccupancy (bool isOccupied, int thisDollsTabNumber)
    {
        switch (thisDollsTabNumber)
        {

            case 1:
                isOccupiedOnTab01 = isOccupied;
                break;
            case 2:
                isOccupiedOnTab02 = isOccupied;
                break;
            case 3:
                isOccupiedOnTab03 = isOccupied;
                break;
            case 4:
                isOccupiedOnTab04 = isOccupied;
                break;
            case 5:
                isOccupiedOnTab05 = isOccupied;
                break;
            case 6:
                isOccupiedOnTab06 = isOccupied;
                break;
            case 7:
                isOccupiedOnTab07 = isOccupied;
                break;
                
            default:
                Debug.Log("ERROR INSIDE : UI_CharacterDrawer_Slot > UpdateDollOccupancy()");
                break;
        }

    }



	/// <summary>
	/// Example: switching to tab 3 when it is unlocked and occupied sets myCDSlotActive on
	/// tab03Doll alone, hides every unlocked occupied doll, clears the box sprite and reactivates
	/// tab03Doll, leaving one visible doll.
	/// </summary>
	public void ChangeTab(int tabNumber)
    {

		UpdateActiveSlots(tabNumber);
		// The reset must run before the switch, otherwise the previous tab's doll would stay
		// visible next to the new one.
		ResetDollsInSlots();


		switch (tabNumber)
		{
			case 1:
				// A locked tab shows its closed-box sprite and never activates its doll, even if
				// occupied.
				if (isLockedOnTab01 == true)
				{
					closedBoxSpriteRenderer.sprite = tab01Sprite;
				}
				else if (isLockedOnTab01 == false)
				{
					// Clearing the sprite removes any closed box left from a previously viewed
					// locked tab.
					closedBoxSpriteRenderer.sprite = null;
				
					// An unlocked but empty slot ends with no sprite and no doll.
					if (isOccupiedOnTab01 == true)
					{
						tab01Doll.gameObject.SetActive(true);
					}
				}
				break;

			case 2:
				if (isLockedOnTab02 == true)
				{
					closedBoxSpriteRenderer.sprite = tab02Sprite;
				}
				else if (isLockedOnTab02 == false)
				{
					closedBoxSpriteRenderer.sprite = null;
				
					if (isOccupiedOnTab02 == true)
					{
						tab02Doll.gameObject.SetActive(true);
					}
				}
				break;

			case 3:
				if (isLockedOnTab03 == true)
				{
					closedBoxSpriteRenderer.sprite = tab03Sprite;
				}
				else if (isLockedOnTab03 == false)
				{
					closedBoxSpriteRenderer.sprite = null;
				
					if (isOccupiedOnTab03 == true)
					{
						tab03Doll.gameObject.SetActive(true);
					}
				}
				break;

			case 4:
				if (isLockedOnTab04 == true)
				{
					closedBoxSpriteRenderer.sprite = tab04Sprite;
				}
				else if (isLockedOnTab04 == false)
				{
					closedBoxSpriteRenderer.sprite = null;
				
					if (isOccupiedOnTab04 == true)
					{
						tab04Doll.gameObject.SetActive(true);
					}
				}
				break;

			case 5:
				if (isLockedOnTab05 == true)
				{
					closedBoxSpriteRenderer.sprite = tab05Sprite;
				}
				else if (isLockedOnTab05 == false)
				{
					closedBoxSpriteRenderer.sprite = null;
				
					if (isOccupiedOnTab05 == true)
					{
						tab05Doll.gameObject.SetActive(true);
					}
				}
				break;

			case 6:
				if (isLockedOnTab06 == true)
				{
					closedBoxSpriteRenderer.sprite = tab06Sprite;
				}
				else if (isLockedOnTab06 == false)
				{
					closedBoxSpriteRenderer.sprite = null;
				
					if (isOccupiedOnTab06 == true)
					{
						tab06Doll.gameObject.SetActive(true);
					}
				}
				break;

			case 7:
				if (isLockedOnTab07 == true)
				{
					closedBoxSpriteRenderer.sprite = tab07Sprite;
				}
				else if (isLockedOnTab07 == false)
				{
					closedBoxSpriteRenderer.sprite = null;
				
					if (isOccupiedOnTab07 == true)
					{
						tab07Doll.gameObject.SetActive(true);
					}
				}
				break;

			// For a number outside 1 to 7 the earlier steps have still run, so unlocked occupied
			// dolls are hidden and the sprite keeps its previous value.
			default:
				Debug.Log("Error in UI_CharacterDrawer_Slot");
				break;
		}
	}

	/// <summary>
	/// Sets myCDSlotActive true on the doll for the new tab and false on the other six. All seven
	/// doll references are written unconditionally, so each must be assigned, even for tabs that
	/// are locked or empty.
	/// </summary>
	void UpdateActiveSlots(int newTabNumber)
    {

		// Writes each requested tab number to the console.
		print("newTabNumber = " + newTabNumber);

		switch (newTabNumber)
        {
            case 1:
				tab01Doll.myCDSlotActive = true;
				tab02Doll.myCDSlotActive = false;
				tab03Doll.myCDSlotActive = false;
				tab04Doll.myCDSlotActive = false;
				tab05Doll.myCDSlotActive = false;
				tab06Doll.myCDSlotActive = false;
				tab07Doll.myCDSlotActive = false;
                break;
            case 2:
				tab01Doll.myCDSlotActive = false;
				tab02Doll.myCDSlotActive = true;
				tab03Doll.myCDSlotActive = false;
				tab04Doll.myCDSlotActive = false;
				tab05Doll.myCDSlotActive = false;
				tab06Doll.myCDSlotActive = false;
				tab07Doll.myCDSlotActive = false;
                break;
            case 3:
				tab01Doll.myCDSlotActive = false;
				tab02Doll.myCDSlotActive = false;
				tab03Doll.myCDSlotActive = true;
				tab04Doll.myCDSlotActive = false;
				tab05Doll.myCDSlotActive = false;
				tab06Doll.myCDSlotActive = false;
				tab07Doll.myCDSlotActive = false;
				break;
            case 4:
				tab01Doll.myCDSlotActive = false;
				tab02Doll.myCDSlotActive = false;
				tab03Doll.myCDSlotActive = false;
				tab04Doll.myCDSlotActive = true;
				tab05Doll.myCDSlotActive = false;
				tab06Doll.myCDSlotActive = false;
				tab07Doll.myCDSlotActive = false;
                break;
            case 5:
				tab01Doll.myCDSlotActive = false;
				tab02Doll.myCDSlotActive = false;
				tab03Doll.myCDSlotActive = false;
				tab04Doll.myCDSlotActive = false;
				tab05Doll.myCDSlotActive = true;
				tab06Doll.myCDSlotActive = false;
				tab07Doll.myCDSlotActive = false;
				break;
            case 6:
				tab01Doll.myCDSlotActive = false;
				tab02Doll.myCDSlotActive = false;
				tab03Doll.myCDSlotActive = false;
				tab04Doll.myCDSlotActive = false;
				tab05Doll.myCDSlotActive = false;
				tab06Doll.myCDSlotActive = true;
				tab07Doll.myCDSlotActive = false;
                break;
            case 7:
				tab01Doll.myCDSlotActive = false;
				tab02Doll.myCDSlotActive = false;
				tab03Doll.myCDSlotActive = false;
				tab04Doll.myCDSlotActive = false;
				tab05Doll.myCDSlotActive = false;
				tab06Doll.myCDSlotActive = false;
				tab07Doll.myCDSlotActive = true;
                break;

			default:
				Debug.Log("ERROR INSIDE : UI_CharacterDrawer_Slot > UpdateActiveSlots()");
				break;
        }


    }

	/// <summary>
	/// Locked or unoccupied tabs are skipped, so their dolls are never touched here and their doll
	/// references may be unassigned without error in this method.
	/// </summary>
	void ResetDollsInSlots()
    {

		if (isLockedOnTab01 == false && isOccupiedOnTab01 == true)
		{
			tab01Doll.gameObject.SetActive(false);
		}
		if (isLockedOnTab02 == false && isOccupiedOnTab02 == true)
		{
			tab02Doll.gameObject.SetActive(false);
		}
		if (isLockedOnTab03 == false && isOccupiedOnTab03 == true)
		{
			tab03Doll.gameObject.SetActive(false);
		}
		if (isLockedOnTab04 == false && isOccupiedOnTab04 == true)
		{
			tab04Doll.gameObject.SetActive(false);
		}
		if (isLockedOnTab05 == false && isOccupiedOnTab05 == true)
		{
			tab05Doll.gameObject.SetActive(false);
		}
		if (isLockedOnTab06 == false && isOccupiedOnTab06 == true)
		{
			tab06Doll.gameObject.SetActive(false);
		}
		if (isLockedOnTab07 == false && isOccupiedOnTab07 == true)
		{
			tab07Doll.gameObject.SetActive(false);
		}
	}

}
