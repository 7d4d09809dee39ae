/*
 * Holds a floor's level and what it collides with; Doll_Foot reads both on contact.
 */
using UnityEngine;

public class ENV_FloorCollider : MonoBehaviour {
    public enum FloorCollidesWith {Both, Doll, Prop};
    public FloorCollidesWith collidesWith;
    public int floorColliderLevel = 1;
}
