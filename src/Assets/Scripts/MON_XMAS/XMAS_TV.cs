/*
 * Shows the TV sprite as on while the "rewardedVideo" ad placement is ready, polling every frame,
 * and plays that ad when asked. The result callback only logs the outcome and sends an analytics
 * event, and no reward is given here.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;

public class XMAS_TV : MonoBehaviour
{
    public SpriteRenderer mySpriteRenderer;
    public Sprite tvOn;
    public Sprite tvOff;
    public bool adAvailable = false;

    void Update()
    {
        //CheckAd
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

    private void UpdateScreen()
    {
        if (adAvailable)
        {
            // The sprite is assigned every frame, even when it hasn't changed.
            mySpriteRenderer.sprite = tvOn;
        }
        else
        {
            mySpriteRenderer.sprite = tvOff;
        }
    }

    public void ShowRewardedAd()
    {
       // Readiness is checked again here, so a call while no ad is ready does nothing.
       if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
            Analytics.CustomEvent("Ad_Start_TV");
        }
    }

    /// <summary>
    /// Called by the ads library when the ad ends as Finished, Skipped or Failed.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                Analytics.CustomEvent("Ad_Complete_TV");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                Analytics.CustomEvent("Ad_Skip_TV");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                Analytics.CustomEvent("Ad_Fail_TV");
                break;
        }
    }
}
