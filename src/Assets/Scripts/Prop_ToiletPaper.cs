/*
 * On its first selection, the object clones itself and shows its own child sprite; any later
 * selection does nothing.
 */
using UnityEngine;

public class Prop_ToiletPaper : MonoBehaviour
{
	bool oneUse;
	Vector3 spawnLocation;

    void Awake()
	{
		spawnLocation = this.transform.position;
		oneUse = true;
	}

	public void OnSelect()
	{
		if(oneUse == true)
		{
			Instantiate(gameObject);
			GetComponentInChildren<SpriteRenderer>().enabled = true;
			oneUse = false;
		}
	}

}
