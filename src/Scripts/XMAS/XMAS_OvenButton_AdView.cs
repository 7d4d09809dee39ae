/*
 * Shows or hides the oven's rewarded-ad button depending on whether an ad can be played, and
 * serves dinner when a viewer finishes the ad. Update polls readiness every frame and UpdateScreen
 * turns it into Reveal or Hide animator triggers. ShowRewardedAd starts the ad, and
 * HandleShowResult reacts to the outcome that the ads library reports back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;

public class XMAS_OvenButton_AdView : MonoBehaviour
{
    public bool simulateAdUnavailable;
    public bool buttonIsHidden;
    public Button myButton;

    [Header("Ad Views")]
    public bool adAvailable;
    public int AdsWatched;

    public RectTransform myRectTransform;
    public VILL_PieController myXMASDinnerController;

    public GameObject timerButton;
    public Animator myAnimator;
    public AudioSource myAudioSource;

    void Update()
    {
        // All three must hold: the rewardedVideo placement is ready, simulateAdUnavailable is off
        // (setting it forces the button hidden), and the star meter's AdbuttonDisable flag is off.
        if (Advertisement.IsReady("rewardedVideo") && simulateAdUnavailable == false && PERSISTENCE.instance.myStarMeter.AdbuttonDisable == false)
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
        // buttonIsHidden records the last state sent to the animator, so a trigger and the
        // interactable change happen only when availability changes, not every frame.
        if (adAvailable == true)
        {
            if (buttonIsHidden == true)
            {
                myAnimator.SetTrigger("Reveal");
                myButton.interactable = true;
                buttonIsHidden = false;
            }
        }
        else if (adAvailable == false)
        {
            if (buttonIsHidden == false)
            {
                myAnimator.SetTrigger("Hide");
                myButton.interactable = false;
                buttonIsHidden = true;
            }
        }
    }

    public void ShowRewardedAd()
    {
        // The click sound plays even when no ad turns out to be ready.
        myAudioSource.Play();

        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
            Analytics.CustomEvent("Ad_Start_DinnerButton");

        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                // Only a fully watched ad serves dinner; skipped and failed ads just log and send
                // an analytics event.
                myXMASDinnerController.ServeDinner();

                Analytics.CustomEvent("Ad_Complete_DinnerButton");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                Analytics.CustomEvent("Ad_Skip_DinnerButton");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                Analytics.CustomEvent("Ad_Fail_DinnerButton");
                break;
        }
    }
}
