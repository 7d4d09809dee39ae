#region  list of namespaces
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

#endregion
/// <summary>
/// This script keeps a list of props across level changes
/// and refreshes each of them whenever Level_01 or Level_02 is loaded
/// </summary>
public class PERSIST_PROPS : MonoBehaviour
{
	public static PERSIST_PROPS instance;               //<-----<< SINGELTON PATTERN

	/// <summary>
	/// Runtime spawns (gifts, pizza slices) are added here so they are refreshed on each load.
	/// Every entry needs a Prop_Controller.
	/// </summary>
	public List<GameObject> allProps;

	[Header ("References to boxes")]
	public GameObject DeliveryBox;
	public GameObject pizzaBox;
	public GameObject groceryBag;


	private void OnEnable()
	{
		SceneManager.sceneLoaded += OnLevelFinishedLoading;
	}
	private void OnDisable()
	{
		SceneManager.sceneLoaded -= OnLevelFinishedLoading;
	}
	private void Awake()
	{
		if (instance == null)
		{
			DontDestroyOnLoad(gameObject);
			instance = this;
		}
		else if (instance != this)
		{

			Destroy(gameObject);
		}
	}
	private void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
	{
		// Both levels refresh the same way; any other scene index refreshes nothing.
		if (SceneManager.GetActiveScene().buildIndex == 1)     // play Level_01 ----
		{
			foreach (GameObject obj in allProps)
			{
				obj.GetComponent<Prop_Controller>().UpdatePropVisibility();
			}
		}
		else if (SceneManager.GetActiveScene().buildIndex == 2) // play Level_02 ----
		{
			foreach (GameObject obj in allProps)
			{
				obj.GetComponent<Prop_Controller>().UpdatePropVisibility();

			}
		}
	}
}
