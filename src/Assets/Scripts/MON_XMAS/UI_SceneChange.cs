/*
 * Moves between scenes: ChangeScene logs the target index, plays a sound, raises the shared
 * loading curtain and pauses all audio, then loads SceneIndex after half a second. In the new
 * scene Start unpauses audio and drops the curtain, unless the reward meter is in the middle of
 * its own scene change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;



public class UI_SceneChange : MonoBehaviour
{
    public int SceneIndex;
    public AudioSource myAudioSource;
    public GameObject LoadingCurtain;

    void Start()
    {
        LoadingCurtain = PERSISTENCE.instance.LoadingCurtain;

        // Undoes the pause set by LoadNewScene just before the previous load.
        AudioListener.pause = false;

        if (!PERSISTENCE.instance.myRewardMeter.rewardMeterIsChangingScene)
        {
            LoadingCurtain.SetActive(false);
        }
    }

    public void ChangeScene()
    {
        Analytics.CustomEvent("SceneChange", new Dictionary<string, object>
          {
      { "SceneIndex", SceneIndex }
          });
        myAudioSource.Play();
        StartCoroutine(LoadNewScene());
      
    }


    IEnumerator LoadNewScene()
    {
      
        LoadingCurtain.SetActive(true);

        AudioListener.pause = true;
        yield return new WaitForSeconds(.5f);

        SceneManager.LoadScene(SceneIndex);
    }

}
