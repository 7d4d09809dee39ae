/*
 * Shows the drawer sprite when open is true and hides it otherwise, playing the particle effect
 * only on opening.
 */
using UnityEngine;

public class Machine_Kitchen_Dishwasher : MonoBehaviour
{
    public ENV_Door DishwasherDoor;
    public SpriteRenderer DishwasherDrawer;
    public ParticleSystem myParticleSystem;

    public void TriggerParticleEffect(bool open)
    {
        DishwasherDrawer.enabled = open;
        if (open)
        {
            myParticleSystem.Play();
        }
    }
}
