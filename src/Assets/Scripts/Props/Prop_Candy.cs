/*
 * On its first selection, a candy leaves a copy of itself in place, shows its sprite and disables
 * its in-unit collider.
 */
using UnityEngine;

public class Prop_Candy : MonoBehaviour
{
    private bool oneUse;
    public Collider2D inUnitCollider;
    public Collider2D outOfUnitCollider;

    private Vector3 spawnLocation;


    void Awake()
    {
        spawnLocation = this.transform.position;

        oneUse = true;
    }

    public void OnSelect()
    {
        if (oneUse)
        {
            // The copy's own Awake resets its oneUse to true.
            Instantiate(this.gameObject);

            this.GetComponentInChildren<SpriteRenderer>().enabled = true;

            oneUse = false;

            inUnitCollider.enabled = false;
        }
    }
}
