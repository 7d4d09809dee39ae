/*
 * Slides an object onto a surface edge after it is released. OnTouchEnded acts only when an edge
 * collider reference is set and overSurfaceEdge is positive; it then reads the edge position, and
 * StartLerping fixes the start point, end point and duration. FixedUpdate then moves the object
 * linearly along that path until the elapsed fraction reaches 1.
 */
using UnityEngine;

public class Lerp_Behaviour : MonoBehaviour
{
    private float targetSpeed = -9.81f;
    public float timeTakenDuringLerp = 3f;
    [Header("Move Object Onto Surfaces")]
    public Vector2 edgeValue;
    public bool _isLerping;
    private Vector3 _startPosition;
    private Vector3 _endPosition;
    private float _timeStartedLerping;
    public float overSurfaceEdge;
    public ENV_SurfaceEdge.Side surfaceEdgeSide;

    [Header("Reference to Surface Edge Collider Gameobject")]
    public GameObject GOonSurfaceEdgeCollider;

    private bool justBeenChilded;

    private void Awake()
    {
        // The edge reference is cleared at startup, whatever was assigned in the scene.
        GOonSurfaceEdgeCollider = null;
    }

    private void FixedUpdate()
    {
        if (_isLerping)
        {
            // Progress is measured in Time.time since the start, so the move lasts
            // timeTakenDuringLerp seconds whatever the physics step rate; Vector3.Lerp clamps
            // fractions above 1 to the end point.
            float timeSinceStarted = Time.time - _timeStartedLerping;
            float percentageComplete = timeSinceStarted / timeTakenDuringLerp;

            transform.position = Vector3.Lerp(_startPosition, _endPosition, percentageComplete);

            if (percentageComplete >= 1.0f)
            {
                _isLerping = false;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D otherCollider)
    {
        
    }

    private void OnTriggerExit2D(Collider2D otherCollider)
    {
       
    }

    private void OnTouchEnded()
    {
        if (GOonSurfaceEdgeCollider != null && overSurfaceEdge > 0 && nothingInTheWay()) {
            edgeValue = GOonSurfaceEdgeCollider.GetComponent<ENV_SurfaceEdge>().edgePosition;
            StartLerping();
        }
        justBeenChilded = false;
    }

    private void ChildPropToPaw() {
        justBeenChilded = true;
    }



    private bool nothingInTheWay() {
       return true;
    }

    private void StartLerping()
    {

        _isLerping = true;
        _timeStartedLerping = Time.time;
        _startPosition = transform.position;
        if (surfaceEdgeSide == ENV_SurfaceEdge.Side.Left)
        {
            // The end x is offset by half the collider's width, to the right for a Left edge and
            // to the left for a Right edge, so the object's side rather than its centre lines up
            // with the edge; z is fixed at -3.
            _endPosition = new Vector3(edgeValue.x + gameObject.GetComponent<Collider2D>().bounds.extents.x, edgeValue.y, -3);
        }
        else if (surfaceEdgeSide == ENV_SurfaceEdge.Side.Right){
            _endPosition = new Vector3(edgeValue.x - gameObject.GetComponent<Collider2D>().bounds.extents.x, edgeValue.y, -3);
        }
        CalculateTheLerpSpeed();
    }

    private void CalculateTheLerpSpeed()
    {
        Vector3 positionDelta = _endPosition - _startPosition;
        // The duration is the vertical distance divided by 9.81 units per second, and horizontal
        // distance is ignored: a drop of 4.905 units takes 0.5 s.
        timeTakenDuringLerp = Mathf.Abs(positionDelta.y / targetSpeed);
    }
}
