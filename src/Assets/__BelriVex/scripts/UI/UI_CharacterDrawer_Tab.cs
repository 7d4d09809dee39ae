using UnityEngine;

public class UI_CharacterDrawer_Tab : MonoBehaviour {

	public int tabNumber;

	public bool isActiveTab;

	public UI_CharacterDrawer_Slot Slot01;
	public UI_CharacterDrawer_Slot Slot02;
	public UI_CharacterDrawer_Slot Slot03;
	public UI_CharacterDrawer_Slot Slot04;
	public UI_CharacterDrawer_Slot Slot05;

	public delegate void ChangeTabDelegate();
	/// <summary>
	/// Static, so all tab instances share one event. Each enabled tab subscribes its own HidePanel.
	/// </summary>
	public static event ChangeTabDelegate ChangeTabEvent;


	void OnEnable()
    {
		ChangeTabEvent += HidePanel;
    }

	/// <summary>
	/// Unsubscribing keeps the shared static event from calling tabs that are disabled or
	/// destroyed.
	/// </summary>
	void OnDisable()
    {
		ChangeTabEvent -= HidePanel;
		
    }

	void Awake()
	{
		//override this state in inspector to hide drawer upon start
		if (isActiveTab)
        {
			isActiveTab = true;
        }
	}

	public void ShowPanel()
    {
        //Tell the other tabs to hide before this one becomes the active tab.
        if (ChangeTabEvent != null)
        {
            ChangeTabEvent();
        }

        // The event above also hid this tab, so the flag must be set after raising it. In the
        // other order, no tab would end up active.
        isActiveTab = true;

        UpdateSlots();
    }

    public void HidePanel()
    {
		isActiveTab = false;
    }

	/// <summary>
	/// Each slot is passed this tab's number, so tabNumber must be between 1 and 7.
	/// </summary>
	void UpdateSlots()
    {

		Slot01.ChangeTab(tabNumber);
		Slot02.ChangeTab(tabNumber);
		Slot03.ChangeTab(tabNumber);
		Slot04.ChangeTab(tabNumber);
		Slot05.ChangeTab(tabNumber);

    }

	public void AnimateTab()
    {
    }
}
