/*
 * Opens a store listing, logs an analytics event, then switches this button's object off.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class ButtonHandler_YPVillage : MonoBehaviour
{
	public void ButtonPressed()
	{
		Application.OpenURL("market://details?id=com.oblarex.village");
		Analytics.CustomEvent("YPVillage_ButtonPressed");
		gameObject.SetActive(false);
	}
}
