/*
 * Runs the on-screen star meter. Stars fly into the next empty meter slot, from the TV or from a
 * world-space pickup, and each arrival bumps meterCount. UpdateStarMeter then picks the slot the
 * next star will fill. Once the count reaches meterSize, it plays the full-meter animation, pauses
 * the free stars and logs an analytics event. nextStar is shared by every path, so UpdateStarMeter
 * must have run, as Awake does, before the first star moves.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UI_Star_Meter : MonoBehaviour {	
    
    public bool AdbuttonDisable = false;
	public bool starMeterIsFull = false;
	public bool starAvailableForCollection = false;

	[Header("Star Meter Info")]
	public int meterSize;
	public int meterCount = 0;
	public int presentImageCount = 0;

	[Header("References to UI Stars on TV")]
	public GameObject BigStar;
	public GameObject TVStar;

	[Header("References to TV Screens")]
	public GameObject Screen01;
	public GameObject Screen02;

	public GameObject TV_FullScreenPanel;

	[Header("References to Meter Stars")]
	public GameObject Star01;
	public GameObject Star02;
	public GameObject Star03;
	public GameObject Star04;
	public GameObject Star05;
	public GameObject Star06;
	public GameObject Star07;
	public GameObject Star08;



	[Header("Reference to Present")]
	public GameObject Present;
	public Sprite RedPresent;
	public Sprite BluePresent;
	public Sprite GreenPresent;	
	Image presentImage;

	[Header("Reference to Counter")]
	public UI_Reward_Meter RewardMeter;

	public ECON_FreeStar_Manager freeStarManager;

	public Animator myAnimator;

    [Header("References SFX")]
    public AudioSource myAudioSource;

	public GameObject inGameStar;
	GameObject nextStar;
	Vector3 originalPositionBigStar;
	Vector3 originalPositionPresent;
	public Transform canvasTransform;
	

    // Use this for initialization
	void Awake () 
	{		
		presentImage = Present.GetComponent<Image>();
		originalPositionBigStar = BigStar.transform.position;
		originalPositionPresent = Present.transform.position;
		// Sets nextStar from the starting count before any collection can be requested.
		UpdateStarMeter();
		starAvailableForCollection = true;
	}

	public void AddStarToMeterFromTV()
	{
		// The flag blocks a second TV star while one is in flight or the TV is still restoring.
		if (starAvailableForCollection == true)
		{
			StartCoroutine(MoveTVStarIntoMeter());
		}
	}

	public void AddStarToMeterFromWorldSpace(Transform myTransform)
	{
		StartCoroutine(MoveFoundStarIntoMeter(myTransform));  
	}

	IEnumerator MoveTVStarIntoMeter()
    {
		starAvailableForCollection = false;
		TVStar.SetActive(false);
		BigStar.SetActive(true);
        myAudioSource.Play();
		StartCoroutine(MoveStar(BigStar, BigStar.transform.position, nextStar.transform.position, .5f, true, .3f));
		
		// Matches the 0.5 second flight in MoveStar, so the meter star appears just as the flying
		// star arrives.
		yield return new WaitForSeconds(.5f);

		nextStar.SetActive(true);
		BigStar.SetActive(false);
		BigStar.transform.position = originalPositionBigStar;

		meterCount = meterCount + 1;
		UpdateStarMeter ();

		// When this star filled the meter and a rewarded video is ready, the TV waits a further
		// 6.5 seconds before swapping back to the star screen. Without a ready video, the
		// full-screen TV panel is also closed.
		if(Advertisement.IsReady("rewardedVideo") && starMeterIsFull == true)
        {
			yield return new WaitForSeconds(6.5f);
			starMeterIsFull = false;
			Screen02.SetActive(false);
			TVStar.SetActive(true);
			Screen01.SetActive(true);
        }
		else if(Advertisement.IsReady("rewardedVideo"))
        {
			Screen02.SetActive(false);
			TVStar.SetActive(true);
			Screen01.SetActive(true);
        }
		else
        {
			TV_FullScreenPanel.SetActive(false);
			Screen02.SetActive(false);
			TVStar.SetActive(true);
			Screen01.SetActive(true);

		}

		starAvailableForCollection = true;

    }

	private IEnumerator MoveFoundStarIntoMeter(Transform targetTransform)
    {

		// Free stars are paused during the flight and resumed after it.
		DeactivateFreeStars();

		// The pickup lives in world space, so its position is turned into screen coordinates
		// before the clone is made under the canvas.
		Vector3 cloneInstantiationPosition = Camera.main.WorldToScreenPoint(targetTransform.position);

		GameObject newStar = Instantiate(inGameStar, cloneInstantiationPosition, Quaternion.identity, canvasTransform);

		newStar.transform.position = cloneInstantiationPosition; 

		StartCoroutine(MoveStar(newStar, newStar.transform.position, nextStar.transform.position, .5f, true, .5f));

		yield return new WaitForSeconds(.5f);

		nextStar.SetActive(true);
		newStar.SetActive(false);

		ReactivateFreeStars();

		meterCount = meterCount + 1;
		UpdateStarMeter();

    }

	/// <summary>
	/// Moves linearly from source to target over overTime seconds, optionally scaling from 1 toward
	/// targetScale. Example: with overTime 0.5 and targetScale 0.3, the fraction at 0.25 s is 0.5.
	/// That gives the midpoint and a scale of (0.65, 0.65, 0.5), since the two-argument Vector3 has
	/// z 0.
	/// </summary>
	public IEnumerator MoveStar(GameObject starToMove, Vector3 source, Vector3 target, float overTime, bool scaleProp, float targetScale)
	{
		float startTime = Time.time;

		if (scaleProp)
		{
			Vector3 endScale = new Vector3(targetScale, targetScale);
			while (Time.time < startTime + overTime)
			{
				starToMove.transform.position = Vector3.Lerp(source, target, (Time.time - startTime) / overTime);
				starToMove.transform.localScale = Vector3.Lerp(Vector3.one, endScale, (Time.time - startTime) / overTime);
				yield return null;
			}
			// The loop may end short of fraction 1, so the position is snapped to the target.
			starToMove.transform.position = target;
		}
		else if (!scaleProp)
		{
			while (Time.time < startTime + overTime)
			{
				starToMove.transform.position = Vector3.Lerp(source, target, (Time.time - startTime) / overTime);
				yield return null;
			}
			starToMove.transform.position = target;
		}
	}

	void UpdateStarMeter()
    {
		if(meterCount < meterSize)
        {
			// Only counts 0 to 7 have a slot; with meterSize above 8, higher counts leave nextStar
			// unchanged.
			switch(meterCount)
            {
				case 0:
					nextStar = Star01;
					break;
				case 1:
					nextStar = Star02;
					break;
				case 2:
					nextStar = Star03;
					break;
				case 3:
					nextStar = Star04;
					break;
				case 4:
					nextStar = Star05;
					break;				
				case 5:
					nextStar = Star06;
					break;
				case 6:
					nextStar = Star07;
					break;
				case 7:
					nextStar = Star08;
					break;
            }
        }
		else if (meterCount >= meterSize)
        {
			DeactivateFreeStars();
            AdbuttonDisable = true;

            //Fire Star Meter Animation
            myAnimator.SetTrigger ("play");
			starMeterIsFull = true;
			freeStarManager.UpdateFreeStarManager();

            Analytics.CustomEvent("StarMeter_Filled");

        }				

    }

	public void DeactivateFreeStars()
    {
		freeStarManager.DeactivateAllStars();
    }

    public void ReactivateFreeStars()
    {
		freeStarManager.ActivateAllStars();
    }

	/// <summary>
	/// Besides resuming the free stars, this also re-enables the ad button that was disabled when
	/// the meter filled.
	/// </summary>
	public void ReactivateFreeStarsFromAnimator()
	{
		freeStarManager.ActivateAllStars();
		AdbuttonDisable = false;
	}

	public void ResetStarMeter()

    {
		Star01.SetActive(false);
		Star02.SetActive(false);
		Star03.SetActive(false);
		Star04.SetActive(false);
		Star05.SetActive(false);
		Star06.SetActive(false);
		Star07.SetActive(false);
		Star08.SetActive(false);

		presentImageCount++;
		// Cycles red, blue, green: resets 1, 2 and 3 show those sprites, and the third resets the
		// counter, so the fourth reset shows red again.
		if(presentImageCount == 1)
        {
			presentImage.sprite = RedPresent;
		}
		else if (presentImageCount == 2)
		{
			presentImage.sprite = BluePresent;
		}
		else if (presentImageCount == 3)
		{
			presentImage.sprite = GreenPresent;
			presentImageCount = 0;
		}

		// With the count back at 0, UpdateStarMeter points nextStar at Star01 again when meterSize
		// is above 0.
		meterCount = 0;
		UpdateStarMeter();

		myAnimator.SetTrigger ("moveDown");

}

	public void ShowRewardMeter()
    {
        RewardMeter.UpdateRewardMeter(true);
    }

}
