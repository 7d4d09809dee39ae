/*
 * Each SwitchOnXmasLights call flips lightsOn, shows or hides the Lights object to match, and
 * plays the same sound in both directions.
 */
using UnityEngine;

public class ENV_XmasTree : MonoBehaviour
{
    public GameObject Lights;
    public bool lightsOn;
    public AudioSource myAudioSource;

    public void SwitchOnXmasLights()
    {
        if (lightsOn == true)
        {
            lightsOn = false;
            Lights.SetActive(false);
            myAudioSource.Play();
        }
        else if (lightsOn == false)
        {
            lightsOn = true;
            Lights.SetActive(true);
            myAudioSource.Play();
        }
    }
}
