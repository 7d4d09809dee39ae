/*
 * Offers a rewarded ad that reveals up to three gift boxes at once, alongside the free timer
 * button. Update polls ad readiness every frame. UpdateScreen maps readiness and the controller's
 * allBoxesUsed flag to Reveal or Hide triggers. Starting an ad pauses the free timer, and every ad
 * outcome resumes it, so the timer neither advances nor completes while the ad plays.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;


public class XMAS_PresentButton_AdView : MonoBehaviour {
    public bool simulateAdUnavailable;
    public bool buttonIsHidden;

    [Header("Ad Views")]
    public bool adAvailable;
    public int AdsWatched;

    GameObject NextAvailableBox01;
    GameObject NextAvailableBox02;
    GameObject NextAvailableBox03;

    public RectTransform myRectTransform;
    public XMAS_Controller myXMASController;

    public GameObject timerButton;
    public Animator myAnimator;
    public AudioSource myAudioSource;

    void Update () {
		if(Advertisement.IsReady("rewardedVideo") && simulateAdUnavailable == false)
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
        // Once all boxes are used, the button hides whether or not an ad is ready; buttonIsHidden
        // makes each trigger fire only on a change of state.
        if (myXMASController.allBoxesUsed == false)
        {
            if (adAvailable == true)
            {
                if (buttonIsHidden == true)
                {
                    myAnimator.SetTrigger("Reveal");
                    buttonIsHidden = false;
                }
            }
            else if (adAvailable == false)
            {
                if (buttonIsHidden == false)
                {
                    myAnimator.SetTrigger("Hide");
                    buttonIsHidden = true;
                }
            }
        }

        else
        {
            if (buttonIsHidden == false)
            {
                myAnimator.SetTrigger("Hide");
                buttonIsHidden = true;
            }
        }
    }

    public void ShowRewardedAd()
    {
        myAudioSource.Play();

        if (Advertisement.IsReady("rewardedVideo"))
        {
            // The pause only takes hold if the free timer is already running; otherwise both this
            // call and the later resume do nothing.
            timerButton.GetComponent<XMAS_PresentButton_Free>().PauseTimer(true);

            ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
            Analytics.CustomEvent("Ad_Start_XmasButton");

        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:

                // Each of the three reveals checks allBoxesUsed first, through FindObjectOfType
                // rather than myXMASController. Once the controller reports all boxes used, the
                // remaining reveals are skipped, so fewer than three boxes may appear.
                if (!FindObjectOfType<XMAS_Controller>().allBoxesUsed)
                {
                    NextAvailableBox01 = myXMASController.ReturnNextAvailableGiftBox();
                    NextAvailableBox01.GetComponent<XMAS_Present>().RevealGiftBox(true);
                    // Re-checks allBoxesUsed after each reveal instead of waiting for the next
                    // frame's Update.
                    UpdateScreen();
                }

                if (!FindObjectOfType<XMAS_Controller>().allBoxesUsed)
                {
                    NextAvailableBox02 = myXMASController.ReturnNextAvailableGiftBox();
                    NextAvailableBox02.GetComponent<XMAS_Present>().RevealGiftBox(true);
                    UpdateScreen();
                }

                if (!FindObjectOfType<XMAS_Controller>().allBoxesUsed)
                {
                    NextAvailableBox03 = myXMASController.ReturnNextAvailableGiftBox();
                    NextAvailableBox03.GetComponent<XMAS_Present>().RevealGiftBox(true);
                    UpdateScreen();
                }

                AdsWatched++;

                // Resuming after the reveals restarts the timer coroutine from the progress it had
                // when it was paused.
                timerButton.GetComponent<XMAS_PresentButton_Free>().PauseTimer(false);

                Analytics.CustomEvent("Ad_Complete_XmasButton");
                break;

            // Skipped and failed ads reveal nothing but still resume the paused timer.
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                timerButton.GetComponent<XMAS_PresentButton_Free>().PauseTimer(false);
                Analytics.CustomEvent("Ad_Skip_XmasButton");
                break;

            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                timerButton.GetComponent<XMAS_PresentButton_Free>().PauseTimer(false);
                Analytics.CustomEvent("Ad_Fail_XmasButton");
                break;
        }
    }
}
