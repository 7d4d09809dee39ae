/*
 * Opens a store listing, records an analytics event, then deactivates this button's object.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class ButtonHandler_YPHotel : MonoBehaviour
{
	public void ButtonPressed()
	{
		Application.OpenURL("market://details?id=com.oblarex.hotel");
		Analytics.CustomEvent("YPHotel_ButtonPressed");
		gameObject.SetActive(false);
	}
}
