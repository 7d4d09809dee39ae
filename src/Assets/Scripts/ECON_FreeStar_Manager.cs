using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Analytics;

/// <summary>
/// Keeps at most seven free stars in play per cycle, scheduling new ones when the star meter fills.
/// </summary>
public class ECON_FreeStar_Manager : MonoBehaviour
{
	public string FreeStarFrequency;

	[Header("Reference to Free Stars")]
	public ECON_StarGameObject Star01;
	public ECON_StarGameObject Star02, Star03, Star04, Star05, Star06, Star07;

	[Header("Counters")]
	public int nextStar;
	public int currentStarsShown;
	public int totalFreeStarsActivated;

	[Header("Frequency counters")]
	public int starMeterCounter;
	public int freeStarsBeforeNextStarMeter;
	public int freeStarsAvailable;
	public int freeStarsSinceStarMeterFilled;

	float randomInterval;
	public float FreeStarInterval;

	// Star availibility - which stars have been activated this cycle?
	public Dictionary<int, bool> StarAvailability = new Dictionary<int, bool>()
	{
		{1, true},
		{2, true},
		{3, true},
		{4, true},
		{5, true},
		{6, true},
		{7, true}
	};

	// Which stars will be activated this cycle?
	public List<int> StarsToActicate;
	// This is the number of Free Stars to be shown this cycle
	public int numberOfFreeStarsToDisplay;
	// This is the total number of Free Stars for this cycle
	public int numberOfFreeStarsThisCycle;
	// This is the number of Free Stars that are currently on the screen, ie the ones that haven't been collected
	public int numberOfFreeStarsOnScreen;

	// Make sure this is the only instance of the script - if it's not, destroy this version
	public static ECON_FreeStar_Manager instance = null;

	/// <summary>
	/// The first instance survives scene loads and later copies destroy themselves, so counters and
	/// availability carry across scenes.
	/// </summary>
	void Awake()
	{
		if (instance == null)
		{
			DontDestroyOnLoad(gameObject);
			instance = this;
		}
		else if (instance != this)
		{
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start()
	{
		CalcuateNumberOfFreeStarsToActivate();
		DetermineWhichFreeStarsToActivate();

		// Make sure FreeStarInterval is never 0
		if(FreeStarInterval == 0)
		{
			FreeStarInterval = 10;
		}		
		StartCoroutine(DisplayFreeStars(StarsToActicate));
	}

	IEnumerator DisplayFreeStars(List<int> starIndexes)
	{
		// Each star waits FreeStarInterval first. With an interval of 10 and three stars, they
		// appear at 10, 20 and 30 seconds.
		for(int i=0; i<numberOfFreeStarsToDisplay; i++)
		{
			yield return new WaitForSeconds(FreeStarInterval);
			// Activate progressively more Free Stars the higher the Star Meter count that the player is on
			switch (starIndexes[i])
			{
				case 1:
					Star01.ActivateStar();
					StarAvailability[1] = false;
					break;
				case 2:
					Star02.ActivateStar();
					StarAvailability[2] = false;
					break;
				case 3:
					Star03.ActivateStar();
					StarAvailability[3] = false;
					break;
				case 4:
					Star04.ActivateStar();
					StarAvailability[4] = false;
					break;
				case 5:
					Star05.ActivateStar();
					StarAvailability[5] = false;
					break;
				case 6:
					Star06.ActivateStar();
					StarAvailability[6] = false;
					break;
				case 7:
					Star07.ActivateStar();
					StarAvailability[7] = false;
					break;
			}
			numberOfFreeStarsOnScreen++;
		}
	}



	public void UpdateFreeStarManager()
	{
		starMeterCounter++;
		freeStarsSinceStarMeterFilled = 0;
		
		CalcuateNumberOfFreeStarsToActivate();
		DetermineWhichFreeStarsToActivate();

		// Cancels the previous cycle's pending stars before scheduling the new list. This stops
		// every coroutine on this component.
		StopAllCoroutines();
		StartCoroutine(DisplayFreeStars(StarsToActicate));
	}

	/// <summary>
	/// The cycle size depends on FreeStarFrequency and how often the meter has filled. Unknown
	/// strings use the same table as Medium.
	/// </summary>
	public void CalcuateNumberOfFreeStarsToActivate()
	{		
		switch (FreeStarFrequency)
		{
			case "Low":
				switch (starMeterCounter)
				{
					case 0:
						numberOfFreeStarsThisCycle = 2;
						break;
					case 1:
						numberOfFreeStarsThisCycle = 2;
						break;
					case 2:
						numberOfFreeStarsThisCycle = 2;
						break;
					default:
						numberOfFreeStarsThisCycle = 2;
						break;
				}
				break;
			case "Medium":
				switch (starMeterCounter)
				{
					case 0:
						numberOfFreeStarsThisCycle = 4;
						break;
					case 1:
						numberOfFreeStarsThisCycle = 3;
						break;
					case 2:
						numberOfFreeStarsThisCycle = 3;
						break;
					default:
						numberOfFreeStarsThisCycle = 2;
						break;
				}
				break;
			case "High":
				switch (starMeterCounter)
				{
					case 0:
						numberOfFreeStarsThisCycle = 5;
						break;
					case 1:
						numberOfFreeStarsThisCycle = 4;
						break;
					case 2:
						numberOfFreeStarsThisCycle = 4;
						break;
					default:
						numberOfFreeStarsThisCycle = 3;
						break;
				}
				break;
			default:
				switch (starMeterCounter)
				{
					case 0:
						numberOfFreeStarsThisCycle = 4;
						break;
					case 1:
						numberOfFreeStarsThisCycle = 3;
						break;
					case 2:
						numberOfFreeStarsThisCycle = 3;
						break;
					default:
						numberOfFreeStarsThisCycle = 2;
						break;
				}
				break;
		}

		// Uncollected stars count against the cycle. On High at cycle 0 with 2 on screen, 3 more
		// are shown. A negative result shows none.
		numberOfFreeStarsToDisplay = numberOfFreeStarsThisCycle - numberOfFreeStarsOnScreen;
	}

	/// <summary>
	/// Picks numberOfFreeStarsToDisplay distinct star numbers at random from those not currently on
	/// screen.
	/// </summary>
	public void DetermineWhichFreeStarsToActivate()
	{
		List<int> indexList = new List<int>();
		// Put all available stars in a list as indexes
		for (int i = 1; i <= StarAvailability.Count; i++)
		{
			if (StarAvailability[i])
			{
				indexList.Add(i);
			}
		}

		// Randomly select one index from the list, add it to new list and remove it from old list
		StarsToActicate = new List<int>()
		{
			0,
			0,
			0,
			0,
			0,
			0,
			0
		};
		// numberOfFreeStarsToDisplay must not exceed the available stars or seven. Otherwise the
		// empty list or the seven slots are overrun.
		for (int i = 0; i < numberOfFreeStarsToDisplay; i ++)
		{
			StarsToActicate[i] = indexList[UnityEngine.Random.Range(0,indexList.Count)];
			// Removing the pick keeps the choices distinct. Slots past the count stay 0.
			indexList.Remove(StarsToActicate[i]);
		}
	}

	public void ActivateAllStars()
	{
		Star01.EnableMyCollider();
		Star02.EnableMyCollider();
		Star03.EnableMyCollider();
		Star04.EnableMyCollider();
		Star05.EnableMyCollider();
		Star06.EnableMyCollider();
		Star07.EnableMyCollider();
	}

	public void DeactivateAllStars()
	{
		Star01.DisableMyCollider();
		Star02.DisableMyCollider();
		Star03.DisableMyCollider();
		Star04.DisableMyCollider();
		Star05.DisableMyCollider();
		Star06.DisableMyCollider();
		Star07.DisableMyCollider();
	}

	/// <summary>
	/// Names other than Star_01 to Star_07 still lower the on-screen count but free no slot.
	/// </summary>
	public void ReturnStarToStarMeter(string starName)
	{
		numberOfFreeStarsOnScreen--;
		switch (starName)
		{
			case "Star_01":
				StarAvailability[1] = true;				
				break;
			case "Star_02":
				StarAvailability[2] = true;
				break;
			case "Star_03":
				StarAvailability[3] = true;
				break;
			case "Star_04":
				StarAvailability[4] = true;
				break;
			case "Star_05":
				StarAvailability[5] = true;
				break;
			case "Star_06":
				StarAvailability[6] = true;
				break;
			case "Star_07":
				StarAvailability[7] = true;
				break;
			default:
				break;
		}
	}
}
