/*
 * Applies values fetched through Unity Remote Settings. Free-star timing goes to the star manager
 * in Awake, and Start sets whether three event icons are shown on their animators.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Advertisements;

public class YP_RemoteSettings_Controller : MonoBehaviour
{
    public Animator xmasbuttonAnimator;
    public Animator halloweenbuttonAnimator;
    public Animator hotelbuttonAnimator;

    public ECON_FreeStar_Manager myFreeStarManager;


    void Awake()
    {
        // Done in Awake so the values are in place before Start methods of objects loaded with
        // this one run.
        myFreeStarManager.FreeStarFrequency = RemoteSettings.GetString("FreeStarFrequency");
        myFreeStarManager.FreeStarInterval = RemoteSettings.GetFloat("FreeStarInterval");
    }


    void Start()
    {
        // Remote Icon Pages Controller - Calls remote settings to check if the button should be hidden 
        xmasbuttonAnimator.SetBool("ShowButton", RemoteSettings.GetBool("XmasIconShow"));
        halloweenbuttonAnimator.SetBool("ShowButton", RemoteSettings.GetBool("HalloweenIconShow"));
        hotelbuttonAnimator.SetBool("ShowButton", RemoteSettings.GetBool("HotelIconShow"));
    }
}
