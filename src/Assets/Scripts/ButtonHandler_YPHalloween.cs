/*
 * Opens a store listing, logs an analytics event, then hides this button's object.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class ButtonHandler_YPHalloween : MonoBehaviour
{
	public void ButtonPressed()
	{
		Application.OpenURL("market://details?id=com.oblarex.halloween");
		Analytics.CustomEvent("YPHalloween_ButtonPressed");
		gameObject.SetActive(false);
	}
}
