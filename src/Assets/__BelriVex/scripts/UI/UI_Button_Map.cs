using UnityEngine;
using UnityEngine.SceneManagement;

public class UI_Button_Map : MonoBehaviour {

	/// <summary>
	/// The scene is loaded by build index, so reordering the build scene list changes which scene
	/// opens.
	/// </summary>
	public void LoadMap()
	{


	SceneManager.LoadScene(0);    // Zero, as the Map Scene is in the first build spot (scenes/maps)  
	}


}
