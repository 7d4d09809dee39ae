using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

public class ECON_StarGameObject : MonoBehaviour
{
	// References to other objects
	[Header("References to Managers")]
	public UI_Star_Meter myStarMeter;
	public ECON_FreeStar_Manager myFreeStarManager;

	[Header("References to components")]
	public AudioSource mySE;
	public ParticleSystem myPE;
	public SpriteRenderer mySpriteRenderer;
	public BoxCollider2D myCollider;

	// Free Star position in each level
	public Vector3 FirstFloorPosition;
	public Vector3 SecondFloorPosition;

	public bool makeStarAvaialable;

	void OnEnable()
	{
		//Tell our ‘PositionStarOnScene’ function to start listening for a scene change as soon as this script is enabled.
		UnityEngine.SceneManagement.SceneManager.sceneLoaded += PositionStarOnScene;
	}

	void OnDisable()
	{
		//Tell our ‘PositionStarOnScene’ function to stop listening for a scene change as soon as this script is disabled.
		UnityEngine.SceneManagement.SceneManager.sceneLoaded -= PositionStarOnScene;
	}

	void Awake()
	{
		mySpriteRenderer = GetComponent<SpriteRenderer>();
	}

	// Use this for initialization
	void Start()
	{
		myStarMeter = PERSISTENCE.instance.myStarMeter;
	}

	/// <summary>
	/// Runs on every scene load. Only build indexes 1 and 2 move the star, and other scenes leave
	/// it where it was.
	/// </summary>
	public void PositionStarOnScene(Scene scene, LoadSceneMode mode)
	{
		switch (SceneManager.GetActiveScene().buildIndex)
		{
			case 1:
				this.transform.position = FirstFloorPosition;
				break;
			case 2:
				this.transform.position = SecondFloorPosition;
				break;
			default:
				break;
		}
	}

	// Activate free star and grow it into view
	public void ActivateStar()
	{
		mySpriteRenderer.enabled = true;
		// Started by name, so renaming ShowFreeStar breaks this call.
		StartCoroutine("ShowFreeStar");
	}

	// Send message to manager that this star has been collected
	// Play explosion
	public void SendInfo()
	{
		Analytics.CustomEvent("FreeStar_Collected");
		myPE.Play();
		mySE.Play();
		mySpriteRenderer.enabled = false;
		// Move this star into the star meter
		myStarMeter.AddStarToMeterFromWorldSpace(this.transform);

		// Scale 0 keeps it hidden until ShowFreeStar grows it back from zero.
		this.gameObject.transform.localScale = Vector3.zero;

		// Let the free star manager know that this star is available again
		myFreeStarManager.ReturnStarToStarMeter(gameObject.name);
	}

	IEnumerator ShowFreeStarx()
	{
		yield return new WaitForSeconds(1);
	}

	// Use IEnum to scale in star gradually
	IEnumerator ShowFreeStar()
	{
		// Grows from 0 to 1 over one second, then snaps to exactly 1.
		float growTime = 1f;
		float startTime = Time.time; // Records the start time
		while (Time.time < startTime + growTime)
		{
			transform.localScale = Vector3.Lerp(Vector3.zero, Vector3.one, (Time.time - startTime) / growTime);			
			yield return null;
		}
		transform.localScale = Vector3.one;
	}

	public void DisableMyCollider()
	{
		myCollider.enabled = false;
	}

	public void EnableMyCollider()
	{
		myCollider.enabled = true;
	}
}
