/*
 * Opens a store listing, records an analytics event, then hides this button's object.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class ButtonHandler_YPXmas : MonoBehaviour
{
	public void ButtonPressed()
	{
		Application.OpenURL("market://details?id=com.oblarex.xmas");
		Analytics.CustomEvent("YPXmas_ButtonPressed");
		gameObject.SetActive(false);
	}
}
