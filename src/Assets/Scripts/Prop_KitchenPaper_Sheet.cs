using UnityEngine;

public class Prop_KitchenPaper_Sheet : MonoBehaviour
{
	bool oneUse;

	void Awake()
	{
		oneUse = true;
	}

	// The first pick of a sheet waiting at the holder shows it and dispenses the next sheet
	public void OnSelect()
	{
		// oneUse is set in Awake, so each sheet acts only on its first OnSelect.
		if(oneUse == true)
		{
			GetComponentInChildren<SpriteRenderer>().enabled = true;
			oneUse = false;

			if(ENV_KitchenRollHolder.instance != null && !ENV_KitchenRollHolder.instance.empty)
			{
				ENV_KitchenRollHolder.instance.DispenseSheetOfKitchenPaper();
			}
		}
	}

}
