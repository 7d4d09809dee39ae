/*
 * Drives a TV object that offers a rewarded video ad. Start takes its screen panels from
 * PERSISTENCE.instance and begins a loop in which UpdateScreen waits one second, shows the TV as
 * live or switched off depending on whether an ad is ready, and restarts itself through
 * ActivateTV. ShowRewardedAd plays the ad with HandleShowResult as its callback, which swaps the
 * panels on completion and logs the outcome together with the scene index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

public class MON_Ads : MonoBehaviour
{
    public GameObject FullScreenPanel;
    public GameObject Screen01;
    public GameObject Screen02;
    public bool adsAvailable;

    public Animator myAnimator;
    public SpriteRenderer mySpriteRenderer;
    public ParticleSystem myPE;
    public AudioSource mySE;

    public Sprite offScreen;

    public BoxCollider2D myCollider;

    /// <summary>
    /// Counts calls to ShowRewardedAd, including calls made when no ad was ready.
    /// </summary>
    public int consecutiveAdView = 0;

    private void Start() {
        Screen01 = PERSISTENCE.instance.Screen01;
        Screen02 = PERSISTENCE.instance.Screen02;
        FullScreenPanel = PERSISTENCE.instance.FullScreenPanel;

        ActivateTV();
    }

    IEnumerator UpdateScreen() {
        yield return new WaitForSeconds(1);
        
        // The TV can be tapped only when an ad is ready and adsAvailable is set; otherwise its
        // collider is disabled and the off sprite is shown.
        if (Advertisement.IsReady("rewardedVideo") && adsAvailable == true) {
            myAnimator.enabled = true;
            myPE.Play();
            myCollider.enabled = true;
        }
        else {
            myAnimator.enabled = false;
            mySpriteRenderer.sprite = offScreen;
            myPE.Stop();
            myCollider.enabled = false;
        }

        // Starting a new coroutine here repeats the check once per second while this component
        // keeps running.
        ActivateTV();
    }

    private void ActivateTV() {
        StartCoroutine("UpdateScreen");
    }

    public void ShowPanel()
    {
        FullScreenPanel.SetActive(true);
    }

    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        consecutiveAdView++;
    }

    void HandleShowResult(ShowResult result)
    {
        // Only a Finished result changes the screens; Skipped and Failed are recorded in analytics
        // and nothing else.
        int sceneIndex = SceneManager.GetActiveScene().buildIndex;

        switch (result)
        {
            case ShowResult.Finished:
                Screen01.SetActive(false);
                Screen02.SetActive(true);
                Analytics.CustomEvent("Ad_Complete_TV", new Dictionary<string, object>
                {
                  { "SceneIndex", sceneIndex }
                });
                break;
            case ShowResult.Skipped:
                Analytics.CustomEvent("Ad_Skip_TV", new Dictionary<string, object>
                {
                  { "SceneIndex", sceneIndex }
                });
                break;
            case ShowResult.Failed:
                Analytics.CustomEvent("Ad_Fail_TV", new Dictionary<string, object>
                {
                  { "SceneIndex", sceneIndex }
                });
                break;
        }
    }


}
