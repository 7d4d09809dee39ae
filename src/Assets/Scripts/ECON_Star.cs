using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ECON_Star : MonoBehaviour
{
	// A reference to the star in the meter that is to be filled by this falling star
	public GameObject nextStar;

	public void AddStarToMeter()
	{		
		StartCoroutine(MoveStarIntoMeter());
	}

	/// <summary>
	/// The wait matches the 10 second flight, so the meter's star appears just as this one arrives.
	/// </summary>
	IEnumerator MoveStarIntoMeter()
	{
		// Call the movestar coroutine with source target and target (as opposed to destination) and overtime parameters
		StartCoroutine(MoveStar(transform.position, nextStar.transform.position, 10f, false, 1f));

		yield return new WaitForSeconds(10f);

		nextStar.SetActive(true);
	}

	/// <summary>
	/// Progress follows elapsed Time.time rather than frame count. The final assignment snaps to
	/// target because the last frame usually stops short. The target is captured when the call is
	/// made.
	/// </summary>
	public IEnumerator MoveStar(Vector3 source, Vector3 target, float overTime, bool scaleProp, float targetScale)
	{
		float startTime = Time.time; // Records the start time
		Vector3 endScale = new Vector3(targetScale, targetScale);


		// If the scaleprop paramenetr is true, scale as the star moves
		if (scaleProp == true)
		{
			while (Time.time < startTime + overTime)
			{
				// Move this star towards new star
				transform.position = Vector3.Lerp(source, target, (Time.time - startTime) / overTime);
				// Scale up this star
				transform.localScale = Vector3.Lerp(Vector3.one, endScale, (Time.time - startTime) / overTime);
				yield return null;
			}
			// Make sure the last position is perfect
			transform.position = target;
		}
		// If the scaleprop paramenetr is false, don't scale as the star moves
		if (scaleProp == false)
		{
			while (Time.time < startTime + overTime)
			{
				transform.position = Vector3.Lerp(source, target, (Time.time - startTime) / overTime);
				yield return null;
			}
			// Make sure the last position is perfect
			transform.position = target;
		}
	}
}
