/*
 * Shows or hides a washing-machine ad button each frame. The button shows only when the
 * "rewardedVideo" placement is ready and neither the simulate flag nor the star meter's
 * AdbuttonDisable is set. Pressing it hides the button, activates the door, waits two seconds and
 * plays the ad. A finished view waits two more seconds, activates the door again, washes the
 * container's props, awards a star and brings the button back. Skipped or failed views, or an ad
 * that is no longer ready, activate the door again at once, so each attempt calls ActivateDoor
 * twice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Advertisements;
using UnityEngine.UI;


public class VILL_WashingMachineButton_AdView : MonoBehaviour
{
    public UI_Star_Meter myStarMeter;

    public bool simulateAdUnavailable = false;
    /// <summary>
    /// Records what the animator last showed, so the Reveal and Hide triggers fire only on a change
    /// and not every frame.
    /// </summary>
    public bool buttonIsHidden = false;

    public Button myButton;

    [Header("Ad Views")]
    public bool adAvailable = false;
    public int AdsWatched = 0;

    public RectTransform myRectTransform;
    public MACHINE_Container myWashingMachineContainer;
    public ENV_Door MyWashingMachineDoor;
    public GameObject timerButton;
    public Animator myAnimator;
    public AudioSource myAudioSource;
    public AudioSource ButtonAudioSource;
    

    void Start()
    {
        // Replaces the inspector value with the star meter from the PERSISTENCE singleton.
        myStarMeter = PERSISTENCE.instance.myStarMeter;
    }


    void Update()
    {
        //CheckAd
        if (Advertisement.IsReady("rewardedVideo") && !simulateAdUnavailable && !PERSISTENCE.instance.myStarMeter.AdbuttonDisable)
        {
            adAvailable = true;
        }
        else
        {
            adAvailable = false;
        }

        UpdateScreen();
    }

    void UpdateScreen()
    {
        if (adAvailable)
        {
            if (buttonIsHidden)
            {
                myAnimator.SetTrigger("Reveal");
                myButton.interactable = true;
                buttonIsHidden = false;
            }
        }
        else
        {
            if (!buttonIsHidden)
            {
                myAnimator.SetTrigger("Hide");
                myButton.interactable = false;
                buttonIsHidden = true;
            }
        }
    }


    public void ShowRewardedAd()
    {
        StartCoroutine(ShowRewardedAdCoroutine());
    }


    public IEnumerator ShowRewardedAdCoroutine()
    {
        myButton.interactable = false;

        myAnimator.SetTrigger("Hide");
        myAudioSource.Play();

        MyWashingMachineDoor.ActivateDoor();

        // Readiness is checked again after the pause because it may have changed during the wait.
        yield return new WaitForSeconds(2f);

        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
            Analytics.CustomEvent("Ad_Start_WashingMachineButton");
        }
        else
        {
            // Activates the door a second time, pairing with the call above when no ad can be
            // shown.
            MyWashingMachineDoor.ActivateDoor();
        }
    }



    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                StartCoroutine(HandleShowResultCoroutine());
                Analytics.CustomEvent("Ad_Complete_WashingMachineButton");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                Analytics.CustomEvent("Ad_Skip_WashingMachineButton");
                MyWashingMachineDoor.ActivateDoor();
                // Marking it hidden lets the next Update reveal and re-enable the button once an
                // ad is ready, since the coroutine left it hidden and non-interactive.
                buttonIsHidden = true;
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                Analytics.CustomEvent("Ad_Fail_WashingMachineButton");
                MyWashingMachineDoor.ActivateDoor();
                buttonIsHidden = true;
                break;
        }
    }

    public IEnumerator HandleShowResultCoroutine()
    {
        // The reward steps run two seconds after the ad ends.
        yield return new WaitForSeconds(2f);
        MyWashingMachineDoor.ActivateDoor();
        myWashingMachineContainer.WashProps();
        myStarMeter.AddStarToMeterFromWorldSpace(MyWashingMachineDoor.transform);
        ButtonAudioSource.Play();
        myButton.interactable = true;
        myAnimator.SetTrigger("Reveal");
    }




}
