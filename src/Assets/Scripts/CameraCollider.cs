using UnityEngine;
using UnityEngine.SceneManagement;

public class CameraCollider : MonoBehaviour
{
	public BoxCollider2D myBoxCollider;

	void OnEnable()
	{
		//Tell our ‘OnLevelFinishedLoading’ function to start listening for a scene change as soon as this script is enabled.
		SceneManager.sceneLoaded += OnLevelFinishedLoading;
	}

	void OnDisable()
	{
		//Tell our ‘OnLevelFinishedLoading’ function to stop listening for a scene change as soon as this script is disabled.
		SceneManager.sceneLoaded -= OnLevelFinishedLoading;
	}

	/// <summary>
	/// Runs after every scene load so each persistent doll gets this scene's camera collider. All
	/// six PERSIST_Doll instances must already exist or this throws.
	/// </summary>
	void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
	{
		PERSIST_Doll_01.instance.gameObject.GetComponent<Doll_Controller>().CameraCollider = myBoxCollider;
		PERSIST_Doll_02.instance.gameObject.GetComponent<Doll_Controller>().CameraCollider = myBoxCollider;
		PERSIST_Doll_03.instance.gameObject.GetComponent<Doll_Controller>().CameraCollider = myBoxCollider;
		PERSIST_Doll_04.instance.gameObject.GetComponent<Doll_Controller>().CameraCollider = myBoxCollider;
		PERSIST_Doll_05.instance.gameObject.GetComponent<Doll_Controller>().CameraCollider = myBoxCollider;
		PERSIST_Doll_06.instance.gameObject.GetComponent<Doll_Controller>().CameraCollider = myBoxCollider;
	}
}
