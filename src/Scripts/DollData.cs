using UnityEngine;
using UnityEngine.SceneManagement; //for the scene restart functionality
using System.Linq; //For OrderBy LINQ TO XML Query

/// <summary>
/// Marked Serializable so Unity can save and restore these fields together.
/// </summary>
[System.Serializable]
public class DollData {

    //PERSISTENT DATA

    public int level;
    public Vector3 position;
    public string sortingLayerName;
    public int myOrderInLayer;
    public int costumeIndex;

    public bool isInCharacterDrawer;

}
