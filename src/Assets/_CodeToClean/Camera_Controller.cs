using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// lives in the map scene and persists. moves the level's main camera: down to the character drawer
/// (below the room) and back up, and sideways while a dragged prop touches the left/right screen edge.
/// </summary>
public class Camera_Controller : MonoBehaviour
{
    public static Camera_Controller instance;               //<-----<< SINGELTON PATTERN

    [Header("Reference to the Level's Input Controller")]
    public Input_Controller UIManager;                      //set by Input_Controller.Awake in each house scene

    [Header("Character Drawer")]
    public bool drawerIsOpen;
    public float drawerOpenY = -5.2f;                       //the drawer sits below the room
    public float drawerClosedY = 0f;
    public float drawerMoveTime = 0.3f;

    [Header("Camera Panning From Dragged Props")]
    public float cameraSpeed = 5f;

    private int cameraMoveCount;                            //a newer move (or a new level) ends the running one

    private void OnEnable()
    {
        if (instance != this)
        {
            return;
        }
        Prop_Controller.MoveCameraLeft += PanCameraLeft;
        Prop_Controller.MoveCameraRight += PanCameraRight;
        SceneManager.sceneLoaded += OnLevelFinishedLoading;
    }

    private void OnDisable()
    {
        Prop_Controller.MoveCameraLeft -= PanCameraLeft;
        Prop_Controller.MoveCameraRight -= PanCameraRight;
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
        //every level starts with its own camera and input controller, drawer closed
        cameraMoveCount++;
        drawerIsOpen = false;
    }

    #region Character Drawer
    //the character drawer's UI button
    public void OpenCloseCharacterDrawer()
    {
        if (!drawerIsOpen)
        {
            drawerIsOpen = true;
            if (UIManager != null)
            {
                UIManager.drawerOpen = true;
            }
            StartCoroutine(MoveCameraToY(drawerOpenY, drawerMoveTime));
        }
        else
        {
            drawerIsOpen = false;
            if (UIManager != null)
            {
                UIManager.drawerOpen = false;
            }
            StartCoroutine(MoveCameraToY(drawerClosedY, drawerMoveTime));
        }
    }

    public void CloseCDInOneFrame()
    {
        cameraMoveCount++;
        drawerIsOpen = false;
        if (UIManager != null)
        {
            UIManager.drawerOpen = false;
        }
        if (Camera.main != null)
        {
            Vector3 cameraPosition = Camera.main.transform.position;
            Camera.main.transform.position = new Vector3(cameraPosition.x, drawerClosedY, cameraPosition.z);
        }
    }

    IEnumerator MoveCameraToY(float targetY, float overTime)
    {
        int thisMove = ++cameraMoveCount;
        if (Camera.main == null)
        {
            yield break;
        }
        float startTime = Time.time;
        float startY = Camera.main.transform.position.y;

        while (Time.time < startTime + overTime)
        {
            if (thisMove != cameraMoveCount || Camera.main == null)
            {
                yield break;
            }
            //keep x (the camera may pan meanwhile) and z
            Vector3 cameraPosition = Camera.main.transform.position;
            Vector3 source = new Vector3(cameraPosition.x, startY, cameraPosition.z);
            Vector3 target = new Vector3(cameraPosition.x, targetY, cameraPosition.z);
            Camera.main.transform.position = Vector3.Lerp(source, target, (Time.time - startTime) / overTime);
            yield return null;
        }

        if (thisMove == cameraMoveCount && Camera.main != null)
        {
            Vector3 cameraPosition = Camera.main.transform.position;
            Camera.main.transform.position = new Vector3(cameraPosition.x, targetY, cameraPosition.z);
        }
    }
    #endregion

    #region Edge Panning
    //raised by Prop_Controller while a dragged prop touches the "LeftEdge" / "RightEdge" colliders
    void PanCameraLeft()
    {
        PanCamera(-cameraSpeed * Time.deltaTime);
    }

    void PanCameraRight()
    {
        PanCamera(cameraSpeed * Time.deltaTime);
    }

    void PanCamera(float byX)
    {
        if (UIManager == null || Camera.main == null)
        {
            return;
        }
        Vector3 cameraPosition = Camera.main.transform.position;
        cameraPosition.x = Mathf.Clamp(cameraPosition.x + byX, UIManager.LeftEdgeBoundary, UIManager.RightEdgeBoundary);
        Camera.main.transform.position = cameraPosition;
    }
    #endregion
}
