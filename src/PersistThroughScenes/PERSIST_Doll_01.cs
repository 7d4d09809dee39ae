using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps one copy of this doll across scene loads and places it after each load from MyDoll's
/// state; MyDoll must be assigned.
/// </summary>
public class PERSIST_Doll_01 : MonoBehaviour
{
    public static PERSIST_Doll_01 instance;
    public int dollIsOnLevel;
    public Vector3 lastPosition;
    public Vector3 hiddenPosition;
    public Doll_Controller MyDoll;



    private void OnEnable()
    {
        // Paired with OnDisable so a disabled or destroyed copy, including a duplicate removed in
        // Awake, stops handling loads.
        SceneManager.sceneLoaded += OnLevelFinishedLoading;

    }
    private void OnDisable()
    {
        SceneManager.sceneLoaded -= OnLevelFinishedLoading;
    }
    void Awake()
    {
        lastPosition = this.transform.position;

        // The static field is per class, so each doll class keeps one persistent copy and later
        // copies destroy themselves.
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

    /// <summary>
    /// Only build indices 1 and 2 are handled; any other scene leaves the doll where it is.
    /// </summary>
    void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
    {
        dollIsOnLevel = MyDoll.currentLevel;
        if (MyDoll.overCharacterDrawer == false) // not over a drawer
        {
            if (MyDoll.isOnStaircase == false) // normal routine
            {
                if (SceneManager.GetActiveScene().buildIndex == 1) // scene one - set Doll position and scales
                {
                    if (dollIsOnLevel == 1) // Doll is on level one
                    {
                        this.transform.position = lastPosition;
                        this.transform.localScale = new Vector3(1f, 1f, 0f);
                    }
                    else if (dollIsOnLevel == 2) // Doll is on level two
                    {
                        // Saved so a later load of the matching scene puts the doll back at this
                        // spot.
                        lastPosition = this.transform.position; // store the position and then hand over to the doll controller

                        MyDoll.DollInCDOnSceneChange();
                    }
                }
                else if (SceneManager.GetActiveScene().buildIndex == 2) // scene two - set Doll position and scales
                {
                    if (dollIsOnLevel == 2) // Doll is on level two - set position
                    {
                        this.transform.position = lastPosition;
                        this.transform.localScale = new Vector3(1f, 1f, 0f);
                    }
                    else if (dollIsOnLevel == 1)
                    {
                        lastPosition = this.transform.position; // store the position and then hand over to the doll controller

                        MyDoll.DollInCDOnSceneChange();
                    }
                }
            }
            else if (MyDoll.isOnStaircase == true)
            {

                // On a staircase the doll moves into the loaded scene, so its level is taken from
                // that scene's build index.
                dollIsOnLevel = SceneManager.GetActiveScene().buildIndex;
                if (SceneManager.GetActiveScene().buildIndex == 1) //DOLL IS MOVING TO SCENE 1 FROM SCENE TWO
                {

                    Vector3 currentPosition = this.transform.position;
                    // x shifts by a per-FloorLayer offset, y and z are set outright; e.g. x 10 on
                    // layer 55 gives (1.58, -0.39, -3). Unlisted values leave it unchanged.
                    switch (MyDoll.FloorLayer)
                    {
                        case 54:
                            this.transform.position = new Vector3(currentPosition.x-7.82f, 0.56f, -3f);
                            break;
                        case 55:
                            this.transform.position = new Vector3(currentPosition.x - 8.42f, -.39f, -3f);

                            break;
                        case 56:
                            this.transform.position = new Vector3(currentPosition.x - 9.05f, -1.53f, -3f);
                            break;
                    }




                }
                else if (SceneManager.GetActiveScene().buildIndex == 2) //DOLL IS MOVING TO SCENE 2 FROM SCENE ONE
                {
                    Vector3 currentPosition = this.transform.position;

                    // Mirrors the scene-one offsets, so x returns after a round trip on one
                    // FloorLayer; e.g. x 1.58 on 55 gives (10, -1.86, -3).
                    switch (MyDoll.FloorLayer)
                    {
                        case 54:
                            this.transform.position = new Vector3(currentPosition.x + 7.82f, -1.34f, -3f);
                            break;
                        case 55:
                            this.transform.position = new Vector3(currentPosition.x + 8.42f, -1.86f, -3f);

                            break;
                        case 56:
                            this.transform.position = new Vector3(currentPosition.x + 9.05f, -2.34f, -3f);

                            break;
                    }
                }
            }





        }


        else if (MyDoll.overCharacterDrawer == true) // over a drawer
        {
            if (SceneManager.GetActiveScene().buildIndex == 1)
            {
                // If isInCD is set on the matching level, neither branch runs and the doll is left
                // alone.
                if (dollIsOnLevel == 1 && !MyDoll.isInCD) // Doll is on level one
                {
                    this.transform.parent = null;
                    this.transform.position = lastPosition;
                    this.transform.localScale = new Vector3(1f, 1f, 0f);
                    MyDoll.overCharacterDrawer = false;
                    if (MyDoll.OnChair == true)
                    {
                        MyDoll.myBody.DollHasBeenSeated(true);
                    }
                    if (MyDoll.OnBed == true)
                    {
                        MyDoll.mySortingGroup.sortingLayerName = "HiddenDoll";
                    }
                }
                else if (dollIsOnLevel == 2) // Doll is on level two
                {
                    lastPosition = this.transform.position; // store the position and then hand over to the doll controller

                    MyDoll.DollInCDOnSceneChange();
                }
            }
            else if (SceneManager.GetActiveScene().buildIndex == 2) // scene two - set Doll position and scales
            {
                if (dollIsOnLevel == 2 && !MyDoll.isInCD) // Doll is on level two - set position
                {
                    this.transform.parent = null;
                    this.transform.position = lastPosition;
                    this.transform.localScale = new Vector3(1f, 1f, 0f);
                    MyDoll.overCharacterDrawer = false;
                    if (MyDoll.OnChair == true)
                    {
                        MyDoll.myBody.DollHasBeenSeated(true);
                    }
                    if (MyDoll.OnBed == true)
                    {
                        // Unlike the scene-one path, this one resets the doll in bed before the
                        // sorting layer change.
                        MyDoll.ResetDollInBed();
                        MyDoll.mySortingGroup.sortingLayerName = "HiddenDoll";
                    }

                }
                else if (dollIsOnLevel == 1) // Doll is on level one
                {
                    lastPosition = this.transform.position; // store the position and then hand over to the doll controller

                    MyDoll.DollInCDOnSceneChange();
                }
            }
        }



    }
}
