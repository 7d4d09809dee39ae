/*
 * Counts pending rewards and plays their delivery. UpdateRewardMeter(true) adds one and shows the
 * meter. TriggerRewardDelivery first closes the camera drawer if it is open. It then plays the
 * delivery at once when build index 1 is active, or loads that scene and plays it after one
 * second. Each delivery subtracts one, and the meter hides again at zero or below.
 * rewardMeterIsChangingScene stays true from that scene load until the camera move ends, and
 * UI_SceneChange reads it to keep the loading curtain up.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI_Reward_Meter : MonoBehaviour
{
    /// <summary>
    /// Set on entering ChangeSceneForRewardMeter and cleared by MoveCameraToFrontDoor after its
    /// two-second wait.
    /// </summary>
    public bool rewardMeterIsChangingScene = false;
    public GameObject LoadingPanel;

    public Camera mainCamera;
    public Animator DeliveryManAnimator;
    public GameObject TVFullScreenPanel;
    public Animator myAnimator;

    public int rewardCounter = 0;

    [Header("Reference to Counter")]
    public Text RewardMeterText;
    public Animator myRewardMeterAnimator;
    public bool rewardMeterVisible = false;
    public Button myButton;


    /// <summary>
    /// UI_TV calls this with false while its object is enabled, so the button can't be pressed
    /// behind the TV.
    /// </summary>
    public void UpdateRewardMeterBounce(bool startBouncing)
    {
        if (startBouncing)
        {
            myAnimator.SetTrigger("startlooping");
            myButton.interactable = true;
        }
        else
        {
            myAnimator.SetTrigger("stoplooping");
            myButton.interactable = false;
        }
    }



    public void TriggerRewardDelivery()
    {
        if(Camera_Controller.instance.drawerIsOpen)
        {
            Camera_Controller.instance.CloseCDInOneFrame();
            print("CloseCDInOneFrame  from reward meter") ;
        }

        // Delivery only plays in build index 1, so from any other scene that scene is loaded
        // first.
        if (SceneManager.GetActiveScene().buildIndex != 1)
        {
            print("start coroutine  from reward meter") ;
            StartCoroutine(ChangeSceneForRewardMeter());
        }
        else
        {
            StartCoroutine(MoveCameraToFrontDoor());
            myButton.interactable = false;
            DeliveryManAnimator.SetTrigger("OpenDoor");
            UpdateRewardMeter(false);
        }
    }

    IEnumerator ChangeSceneForRewardMeter()
    {
        rewardMeterIsChangingScene = true;

        // LoadScene finishes on a later frame, so the panel still goes up in this one, and the
        // one-second wait lets the new scene come up before the door animation.
        SceneManager.LoadScene(1);
        LoadingPanel.SetActive(true);
        yield return new WaitForSeconds(1f);

        StartCoroutine(MoveCameraToFrontDoor());
        myButton.interactable = false;
        DeliveryManAnimator.SetTrigger("OpenDoor");
        UpdateRewardMeter(false);
    }

    IEnumerator MoveCameraToFrontDoor()
    {
        LoadingPanel.SetActive(true);
        // Jumps the camera straight to a fixed point while the panel covers the move for two
        // seconds.
        mainCamera.transform.position = new Vector3(50, 0, -50);
        yield return new WaitForSeconds(2f);
        LoadingPanel.SetActive(false);
        rewardMeterIsChangingScene = false;
    }

    public void UpdateRewardMeter(bool addToMeter)
    {
        if (addToMeter)
        {
            if (!rewardMeterVisible)
            {
                myRewardMeterAnimator.SetTrigger("show");
                rewardMeterVisible = true;
                // The meter bounces and its button works only if the TV full-screen panel isn't
                // active at that moment.
                UpdateRewardMeterBounce(!TVFullScreenPanel.activeInHierarchy);
            }

            rewardCounter++;
            RewardMeterText.text = rewardCounter.ToString();
        }
        else
        {
            rewardCounter--;
            RewardMeterText.text = rewardCounter.ToString();
            // Example: with rewardCounter at 1, a delivery makes it 0 and the meter hides; a later
            // add shows it again and re-runs the bounce check.
            if (rewardCounter <= 0)
            {
                myRewardMeterAnimator.SetTrigger("hide");
                rewardMeterVisible = false;
            }
        }
    }


  

    public void ReactivateButton()
    {
        myButton.interactable = true;
    }
}
