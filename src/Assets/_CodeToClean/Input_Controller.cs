/*
 * Turns touch input into dragging of dolls and props, horizontal camera panning and taps, routing
 * each finger by the layer of the 2D collider it first hits. Awake registers this component with
 * Camera_Controller and derives the camera's horizontal limits from the screen aspect ratio.
 * Update follows each finger through its phases: Began records the touched object in a slot
 * indexed by finger id, Moved and Stationary reposition that object or the camera, and Ended or
 * Canceled notifies the object and clears the slot. The drawerOpen flag lowers both the drag floor
 * and the camera height by 5.2 units.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Input_Controller : MonoBehaviour
{
    public bool drawerOpen;

    /// <summary>
    /// Camera x limits used while panning; Awake overwrites them through CalculateEdgeBoundaries,
    /// starting from the 4:3 values.
    /// </summary>
    public float LeftEdgeBoundary;
    public float RightEdgeBoundary;

    [Header("Bounds for Selectable Objects")]
    public float xScreenMin;
    public float xScreenMax;
    public float yScreenMin;
    public float yScreenMax;

    [Header("Edges for Playspace Boundaries for 4:3 aspect ratio")]
    public float LeftEdgeBoundary4x3;
    public float RightEdgeBoundary4x3;

    public float ScreenAspectRatio;


    private Vector3 newPositionalVector;


    /// <summary>
    /// Grab offset per finger, indexed by fingerId: for dolls it keeps the grabbed point under the
    /// finger, and for props it holds that prop's moveUpByVector.
    /// </summary>
    private Vector3[] TouchOffset = new Vector3[10];
    /// <summary>
    /// Object held by each finger, indexed by fingerId and sized to ten in Awake; a null slot means
    /// that finger holds nothing.
    /// </summary>
    private GameObject[] touchedGameObjects;
    private GameObject gameObjectBeingDragged;



    #region Variables
    public Vector3 GOcenter;
    private Vector3 touchPosition;
    private Vector3 offset;
    private Vector3 newGOcenter;
    private RaycastHit hit;

    bool draggingMode = false;

    /// <summary>
    /// World point touched at the start of a pan, with y zeroed; panning keeps this point under the
    /// finger.
    /// </summary>
    private Vector3 Origin;
    private Vector3 Diference;
    private Vector3 TargetCameraPosition;
    private Vector3 newTargetCameraPosition;
    private bool isSliding = false;
    private float startTime;
    private Vector2 startPos;
    #endregion

    private void Awake()
    {
        // Camera_Controller.instance must already exist when this Awake runs, because its
        // UIManager is set here.
        Camera_Controller.instance.UIManager = this;
        touchedGameObjects = new GameObject[10];
        CalculateEdgeBoundaries();
    }

    /// <summary>
    /// Narrows the pan range as the screen gets wider by moving the 4:3 limits inward by 0, 2, 3 or
    /// 5 units per side. For 1920x1080 the ratio is about 1.78, which falls in the third band, so
    /// the limits become LeftEdgeBoundary4x3 + 3 and RightEdgeBoundary4x3 - 3.
    /// </summary>
    private void CalculateEdgeBoundaries()
    {
        float screenWidth = Screen.currentResolution.width;
        float screenHeight = Screen.currentResolution.height;
        ScreenAspectRatio = screenWidth / screenHeight;

        if (ScreenAspectRatio <= 1.40f)
        {
            LeftEdgeBoundary = LeftEdgeBoundary4x3;
            RightEdgeBoundary = RightEdgeBoundary4x3;
        }
        else if (ScreenAspectRatio > 1.40f && ScreenAspectRatio <= 1.6f)
        {
            LeftEdgeBoundary = LeftEdgeBoundary4x3 + 2f;
            RightEdgeBoundary = RightEdgeBoundary4x3 - 2f;
        }
        else if (ScreenAspectRatio > 1.6f && ScreenAspectRatio <= 1.8f)
        {
            LeftEdgeBoundary = LeftEdgeBoundary4x3 + 3f;
            RightEdgeBoundary = RightEdgeBoundary4x3 - 3f;
        }
        else if (ScreenAspectRatio > 1.80f)
        {
            LeftEdgeBoundary = LeftEdgeBoundary4x3 + 5f;
            RightEdgeBoundary = RightEdgeBoundary4x3 - 5f;
        }
    }

    private void Start()
    {
        
    }

    /// <summary>
    /// Both helpers convert screen coordinates to world space through the main camera.
    /// </summary>
    private Vector3 MousePos()
    {
        return Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    private Vector3 TouchPos(Touch t)
    {
        return Camera.main.ScreenToWorldPoint(t.position);
    }


    private void Update()
    {
        // Every active touch is handled independently in the same frame, keyed by its fingerId.
        foreach (Touch touch in Input.touches)
        {
                switch (touch.phase)
                {
                    case TouchPhase.Began:

                    // Touches that begin over a UI element are not passed on to the scene;
                    // returning here ends Update for this frame.
                    if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId)) {
                        return;
                    }

                        touchPosition = Camera.main.ScreenToWorldPoint(touch.position);
                        Ray ray = Camera.main.ScreenPointToRay(touch.position);
                        // Only the first 2D collider along the ray through the touch point is
                        // considered.
                        RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
                        if (hit)
                        {
                            // Only layers 17, 12, 21 and 8 are tracked; a touch on anything else
                            // leaves the finger's slot empty.
                            if (hit.collider.gameObject.layer == 17 || hit.collider.gameObject.layer == 12 || hit.collider.gameObject.layer == 21 || hit.collider.gameObject.layer == 8)
                            {
                                int fingerId = touch.fingerId;
                                GameObject GO = hit.collider.gameObject;

                                touchedGameObjects[fingerId] = GO;

                                // Layer 12 objects carry Doll_Controller; storing the offset
                                // between finger and doll centre stops the doll from jumping when
                                // the drag starts.
                                if (hit.transform.gameObject.layer == 12)
                                {
                                if (GO.GetComponent<Doll_Controller>().isPushingTrolley == true) {
                                    yScreenMin = -4.5f;
                                }
                                else {
                                    yScreenMin = -6.5f;
                                }

                                    GO.GetComponent<Doll_Controller>().OnTouchBegan();
                                    TouchOffset[fingerId] = touchPosition - GO.transform.position;
                                }
                                else if (hit.collider.gameObject.layer == 17)
                                {
                                    // Layer 17 objects carry Prop_Controller, and props tagged
                                    // Costume also notify their child Prop_Costume; with
                                    // moveUpByVector as the offset, the prop is placed at the
                                    // finger position minus that vector.
                                    GO.GetComponent<Prop_Controller>().OnTouchBegan();
                                    if (GO.tag == "Costume") { 
                                        GO.GetComponentInChildren<Prop_Costume>().OnTouchBegan();
                                    }
                                    TouchOffset[fingerId] = GO.GetComponent<Prop_Controller>().moveUpByVector;
                                }
                                else if (hit.collider.gameObject.layer == 21)
                                {
                                    // Layer 21 starts a camera pan; only the origin is recorded
                                    // here, and later moves are measured against it.
                                    Origin = TouchPos(touch);
                                    Origin.y = 0;
                                }
                            }
                        }
                        break;

                    case TouchPhase.Stationary:
                    case TouchPhase.Moved:
                        // Stationary touches are handled like moves, so a held object is
                        // re-clamped every frame even while the finger is still.
                        if (touchedGameObjects[touch.fingerId] != null)
                        {
                            if (touchedGameObjects[touch.fingerId].layer == 17 ||
                                touchedGameObjects[touch.fingerId].layer == 12)
                            {
                            
                            
                                // The new centre is the finger's world point minus the grab
                                // offset; for example, a finger at (4, 1) with offset (0.5, -0.2)
                                // gives (3.5, 1.2) before clamping.
                                newGOcenter = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 0.0f)) - TouchOffset[touch.fingerId];
                                newGOcenter.x = Mathf.Clamp(newGOcenter.x, xScreenMin, xScreenMax);

                                // The lower limit depends on what is dragged: -4.5 for a doll
                                // pushing a trolley, and -6.5 for other dolls and for props.
                                if (touchedGameObjects[touch.fingerId].layer == 12)
                                {
                                    if (touchedGameObjects[touch.fingerId].GetComponent<Doll_Controller>().isPushingTrolley == true) {
                                        yScreenMin = -4.5f;
                                    }
                                    else {
                                        yScreenMin = -6.5f;
                                    }
                                }
                                else if (touchedGameObjects[touch.fingerId].layer == 17){
                                    yScreenMin = -6.5f;
                                }

                                // With the drawer open the floor drops by 5.2, so -6.5 becomes
                                // -11.7, matching the camera's lower position.
                                if (drawerOpen == false)
                                {
                                    newGOcenter.y = Mathf.Clamp(newGOcenter.y, yScreenMin, yScreenMax);
                                }
                                else if (drawerOpen == true)
                                {
                                    newGOcenter.y = Mathf.Clamp(newGOcenter.y, yScreenMin - 5.2f, yScreenMax);

                                }

                                // Depth is fixed at -3 during a drag, whatever the object's
                                // previous z.
                                newGOcenter.z = -3;

                                    touchedGameObjects[touch.fingerId].transform.position = newGOcenter;

                            }
                        }


                        // The camera x becomes Origin.x minus the finger's offset from the camera,
                        // which keeps the world point first touched under the finger: with
                        // Origin.x at 2 and the finger 3 units right of a camera at 0, x becomes
                        // -1 before clamping to the edge boundaries.
                        if (touchedGameObjects[touch.fingerId] != null && touchedGameObjects[touch.fingerId].layer == 21)
                        {
                            Diference = TouchPos(touch) - Camera.main.transform.position;
                            Diference.y = 0;
                            newPositionalVector.x = Mathf.Clamp(Origin.x - Diference.x, LeftEdgeBoundary, RightEdgeBoundary);

                            if (drawerOpen == false)
                            {
                                newPositionalVector.y = 0;
                            }
                            else if (drawerOpen == true)
                            {
                                newPositionalVector.y = -5.2f;
                            }

                            // Camera y is 0, or -5.2 with the drawer open, and z stays at -50.
                            newPositionalVector.z = -50;
                            Camera.main.transform.position = newPositionalVector;
                        }
                        break;

                    case TouchPhase.Canceled:
                    case TouchPhase.Ended:

                        // On release, dolls and props get OnTouchEnded, and props tagged Costume
                        // or Food also notify their child components; layer 8 objects get OnTap
                        // only when the phase is Ended, so a cancelled touch never counts as a
                        // tap.
                        if (touchedGameObjects[touch.fingerId] != null)
                        {
                            if (touchedGameObjects[touch.fingerId].layer == 12)
                            {
                                touchedGameObjects[touch.fingerId].GetComponent<Doll_Controller>().OnTouchEnded();
                            }
                            else if (touchedGameObjects[touch.fingerId].layer == 17)
                            {
                                touchedGameObjects[touch.fingerId].GetComponent<Prop_Controller>().OnTouchEnded();
                            if (touchedGameObjects[touch.fingerId].tag == "Costume")
                            {
                                touchedGameObjects[touch.fingerId].GetComponentInChildren<Prop_Costume>().OnTouchEnded();
                            } 

                            if (touchedGameObjects[touch.fingerId].tag == "Food")
                            {
                                touchedGameObjects[touch.fingerId].GetComponentInChildren<Prop_Food>().OnTouchEnded();
                            }
                        }
                            else if (touchedGameObjects[touch.fingerId].layer == 8 && touch.phase == TouchPhase.Ended)
                            {
                                touchedGameObjects[touch.fingerId].GetComponent<Tap_Controller>().OnTap();
                            }

                            // Clearing the slot lets the same finger id start a fresh grab later.
                            touchedGameObjects[touch.fingerId] = null;
                        }

                        break;
                }
            
        }
    }
}
