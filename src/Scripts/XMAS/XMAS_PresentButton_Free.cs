/*
 * Runs the free countdown that reveals one gift box each time it completes. Pressing the button
 * swaps it for a radial bar that tracks currentAmount from 0 to 100 at speed units per second. On
 * completion the button returns to its unclicked state and the controller is asked for the next
 * free box. The ad button pauses and resumes this timer around an ad through PauseTimer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class XMAS_PresentButton_Free : MonoBehaviour
{
    public bool timerPaused;
    public bool timerRunning;

    public bool buttonIsHidden;

    public XMAS_Controller myXMASController;
    public GameObject UnclickedButton;

    public GameObject RadialTimer;
    public GameObject LoadingBar;
    public float currentAmount;
    public float speed;

    public bool runTimer;

    GameObject nextBox;

    public Animator myAnimator;
    public AudioSource myAudioSource;

    /// <summary>
    /// myXMASController must already be assigned, because this first UpdateScreen reads it straight
    /// away.
    /// </summary>
    void Awake()
    {
        UpdateScreen();
    }

    /// <summary>
    /// Reveal fires only if the button was hidden, but once all boxes are used Hide fires on every
    /// call.
    /// </summary>
    public void UpdateScreen()
    {
        if (myXMASController.allBoxesUsed == false)
        {
            if (buttonIsHidden == true)
            {
                myAnimator.SetTrigger("Reveal");
                buttonIsHidden = false;
            }
        }


        else
        {
            myAnimator.SetTrigger("Hide");
            buttonIsHidden = true;
        }
    }

    public void TimerButtonPressed(bool hasBeenPressed)
    {
        UnclickedButton.SetActive(!hasBeenPressed);
        RadialTimer.SetActive(hasBeenPressed);
        if (hasBeenPressed == true)
        {
            Analytics.CustomEvent("Start_TimerButton");
            myAudioSource.Play();
            StartCoroutine(TriggerTimer());
            runTimer = hasBeenPressed;
        }
    }
    public void PauseTimer(bool pause)
    {
        if (pause == true)
        {
            if (timerRunning == true)
            {
                timerPaused = true;
            }
        }
        else if (pause == false)
        {
            if (timerRunning == true)
            {
                timerPaused = false;
                StartCoroutine(TriggerTimer());
            }
        }
    }

    /// <summary>
    /// With speed 25 the bar fills in about four seconds. A pause makes the loop exit with
    /// currentAmount kept, and a later coroutine resumes from that value.
    /// </summary>
    public IEnumerator TriggerTimer()
    {
        while (currentAmount < 100 && timerPaused == false)
        {
            currentAmount += speed * Time.deltaTime;
            LoadingBar.GetComponent<Image>().fillAmount = (currentAmount / 100);

            timerRunning = true;
            yield return null;
        }

        if (timerPaused == false)
        {
            // The reset comes before the reveal, so the button is back in its unclicked state even
            // when no box remains; the completion event is sent only when a box is revealed.
            TimerButtonPressed(false);
            currentAmount = 0;
            timerRunning = false;

            if (!FindObjectOfType<XMAS_Controller>().allBoxesUsed)
            {
                nextBox = FindObjectOfType<XMAS_Controller>().ReturnNextAvailableGiftBox();
                nextBox.GetComponent<XMAS_Present>().RevealGiftBox(true);
                Analytics.CustomEvent("Complete_TimerButton");

                UpdateScreen();
            }
        }
    }
}
