#region  list of namespaces
using UnityEngine;
using UnityEngine.SceneManagement;
#endregion
/// <summary>
/// this script is attached to pizza slices
/// </summary>
public class Prop_Food_PizzaSlice : MonoBehaviour
{
	public bool inPizzaBox = true;
	private int servingCounter;
	public Transform PizzaBox;
	private GameObject clonedPortion;

	public BoxCollider2D myBoxCollider2D;

	private void OnEnable()
	{
		SceneManager.sceneLoaded += OnLevelFinishedLoading;
	}
	private void OnDisable()
	{
		SceneManager.sceneLoaded -= OnLevelFinishedLoading;
	}
	//This functions fixes the position glitch after some time. it didnt have any effect in the 1st 20minutes
	private void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
	{
		// Turning the collider off and on after each load rebuilds it in physics.
		myBoxCollider2D.enabled = false;
		myBoxCollider2D.enabled = true;
	}
	// handle workflow by selecting a slice...
	public void SelectPortion()
	{
		if (inPizzaBox)
		{
			// Runs before inPizzaBox is cleared, so the clone copies inPizzaBox = true and the
			// current sprite state.
			ReplacePortion();          //<------ handles the replacement: 1) destroy & update numberOfServings, 2) add new slice.

			// From here on the slice belongs to the level and is refreshed on each load.
			PERSIST_PROPS.instance.allProps.Add(gameObject);
			GetComponentInChildren<SpriteRenderer>().enabled = true;
			inPizzaBox = false;
			GetComponent<Prop_Controller>().isBeingDropped = false;
		}
	}
	//this function takes care of placing a new clone into the box when the current prefab was selected
	private void ReplacePortion()
	{
		// A clone is made only while a serving remains after removal. With 2 servings, taking one
		// leaves 1 and a new slice; taking that leaves 0 and none.
		if (PizzaBox.gameObject.GetComponent<Prop_PizzaBox_Open>().numberOfServings > 0)
		{
			PizzaBox.gameObject.GetComponent<Prop_PizzaBox_Open>().RemovePortion();
			if (PizzaBox.gameObject.GetComponent<Prop_PizzaBox_Open>().numberOfServings >= 1)
			{
				// The clone sits at the box origin, and its cupboardCount is reset so it doesn't
				// inherit the copied value.
				clonedPortion = Instantiate(this.gameObject, new Vector3(transform.position.x, transform.position.y, -2.0f), Quaternion.identity, PizzaBox);
				clonedPortion.transform.localPosition = Vector3.zero;
				clonedPortion.GetComponent<Prop_Controller>().cupboardCount = 0;
			}
		}
	}
	public void CheckIfLastPortion()
	{
		// Does nothing when no box is assigned.
		if (PizzaBox)
		{
			PizzaBox.gameObject.GetComponent<Prop_PizzaBox_Open>().CheckIfPizzaIsFinished();
		}
	}
}
