/*
 * Shows a tree button only while a rewarded ad is ready, and advances the portrait frame by one
 * step for each fully watched ad. AdsWatched is the running count passed to
 * XMAS_Portrait.UpdateFrame. Completions 1 to 16 light the frame and trigger its two rewards, and
 * later ones have no visible effect.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;

public class XMAS_TreeButton : MonoBehaviour {

    [Header("AdsWatched")]
    public int AdsWatched;

    public XMAS_Portrait MyPortrait;

    public bool adAvailable;

    public SpriteRenderer mySpriteRenderer;

    // Update is called once per frame
    void Update()
    {
        if (Advertisement.IsReady("rewardedVideo"))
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
        if (adAvailable == true)
        {
            // Visibility is set again every frame to match current ad readiness.
            mySpriteRenderer.enabled = true;
        }
        else
        {
            mySpriteRenderer.enabled = false;
        }
    }

    public void PressButton()
    {
        ShowRewardedAd();
    }

    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
            // These analytics event names are the same ones XMAS_PresentButton_AdView sends.
            Analytics.CustomEvent("Ad_Start_XmasButton");

        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                // Incremented before the call, so the first completed ad passes 1 and lights
                // Light01.
                AdsWatched++;
                MyPortrait.UpdateFrame(AdsWatched);
                Analytics.CustomEvent("Ad_Complete_XmasButton");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                Analytics.CustomEvent("Ad_Skip_XmasButton");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                Analytics.CustomEvent("Ad_Fail_XmasButton");
                break;
        }
    }
}
