/*
 * Data-only marker that stores which side a surface edge is on and its position.
 */
using UnityEngine;

public class ENV_SurfaceEdge : MonoBehaviour
{

    public enum Side { Right, Left };
    public Vector2 edgePosition;
    public Side thisSide;

}
