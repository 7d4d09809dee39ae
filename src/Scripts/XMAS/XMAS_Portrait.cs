/*
 * Advances a frame of eight lights one step per completed ad, across two rounds. Counts 1 to 8
 * light the lights in order. At 8 the lights clear two seconds later, the portrait sprite changes,
 * and Santa is moved into view with particles. Counts 9 to 16 repeat the lights; at 16 the Elf
 * appears the same way and the lights object is switched off. Any other count does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class XMAS_Portrait : MonoBehaviour
{
    int lightsOn = 0;
    [Header("Lights SpriteRenderers ")]
    public SpriteRenderer Light01;
    public SpriteRenderer Light02;
    public SpriteRenderer Light03;
    public SpriteRenderer Light04;
    public SpriteRenderer Light05;
    public SpriteRenderer Light06;
    public SpriteRenderer Light07;
    public SpriteRenderer Light08;

    [Header("Dolls SpriteRenderers ")]
    public SpriteRenderer myPortraitSpriteRenderer;
    public Sprite ElfPortriat;

    [Header("Dolls References ")]
    public GameObject Santa;
    public GameObject Elf;

    [Header("Other References ")]
    public ParticleSystem SantaParticleSystem;
    public ParticleSystem ElfParticleSystem;
    public GameObject LightsGameobject;

    /// <summary>
    /// adCounter is a running total, not a light index; for example 11 lights Light03 in the second
    /// round.
    /// </summary>
    public void UpdateFrame(int adCounter)
    {
        switch (adCounter)
        {
               
            case 1:
                Light01.enabled = true;
                break;
            case 2:
                Light02.enabled = true;
                break;
            case 3:
                Light03.enabled = true;
                break;
            case 4:
                Light04.enabled = true;
                break;
            case 5:
                Light05.enabled = true;
                break;
            case 6:
                Light06.enabled = true;
                break;
            case 7:
                Light07.enabled = true;
                break;
            case 8:
                Light08.enabled = true;
                // All eight lights stay lit for two seconds before ResetLights turns them off,
                // ready for the next round.
                StartCoroutine(ResetLights());
                UpdatePortrait();
                // Santa is placed at a fixed world position, and the Elf uses the same spot at
                // count 16.
                Santa.transform.position = new Vector3(9.5f, -4.1f, -22);
                SantaParticleSystem.Play();
                break;
               
             case 9:
                Light01.enabled = true;
                break;
            case 10:
                Light02.enabled = true;
                break;
            case 11:
                Light03.enabled = true;
                break;
            case 12:
                Light04.enabled = true;
                break;
            case 13:
                Light05.enabled = true;
                break;
            case 14:
                Light06.enabled = true;
                break;
            case 15:
                Light07.enabled = true;
                break;
            case 16:
                Light08.enabled = true;
                StartCoroutine(ResetLights());
                Elf.transform.position = new Vector3(9.5f, -4.1f, -22);
                ElfParticleSystem.Play();
                // Switching off LightsGameobject hides the whole set of lights once the second
                // round is finished.
                LightsGameobject.SetActive(false);
                break;
            default:
                break;
        }
    }

    IEnumerator ResetLights()
    {
        yield return new WaitForSeconds(2f);
        Light01.enabled = false;
        Light02.enabled = false;
        Light03.enabled = false;
        Light04.enabled = false;
        Light05.enabled = false;
        Light06.enabled = false;
        Light07.enabled = false;
        Light08.enabled = false;
    }
    void UpdatePortrait()
    {
        myPortraitSpriteRenderer.sprite = ElfPortriat;
    }


}
