/*
 * Opens a store listing page whenever a UI button calls ButtonPressed.
 */
using UnityEngine;

public class ButtonHandler : MonoBehaviour
{
	public void ButtonPressed()
	{
		Application.OpenURL("market://details?id=com.oblarex.xmas");
	}
}
