#region  list of namespaces
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
#endregion
/// <summary>
/// this script is attached to the big gift in the midle of the living room
/// it contains a list of presents, each takes it referenced from last presents 
/// WELCOME TO SPAGHETTIland!
/// </summary>
public class Prop_DeliveryBox : MonoBehaviour
{
	public Transform propsParent;

	[Header("References to Components")]
	public BoxCollider2D LargeCollider;
	public SpriteRenderer mySpriteRenderer;
	public Animator frontDoorAnimator;
	public ParticleSystem myPE;
	public AudioSource mySE;

	private bool isCollected;
	private GameObject newGift;  // helper variable when a new gift is spawned

	[Header("Presents")]
	public int giftCounter;
	public List<GameObject> PresentList;
	public int nextPresent;      // this slot is for the future configuration of a present to spawn
	public Vector3 DeliveryBoxPosition;
	/// <summary>
	/// Static, so the history is shared by all boxes and outlives scene loads. It starts at 1000,
	/// which no index can match while PresentList has at most 1000 entries, so the first picks are
	/// unrestricted.
	/// </summary>
	public static Dictionary<int, int> LastFiveGifts = new Dictionary<int, int>()
	{
		{1, 1000 },
		{2, 1000 },
		{3, 1000 },
		{4, 1000 },
		{5, 1000 },
	};

	// SELECT BIG PACKAGE --------------------------------------------
	public void OnSelect()
	{
		// The first tap opens the package; the next tap spawns the gift.
		if (!isCollected)
		{
			frontDoorAnimator.SetTrigger("HidePostman");
			LargeCollider.enabled = false;
			mySpriteRenderer.enabled = true;
			isCollected = true;
			Analytics.CustomEvent("Reward_Collected_DeliveryBox");
		}
		else if (isCollected)
		{
			isCollected = false;
			myPE.Play();
			mySE.Play();

			SelectNextGift();

			newGift = Instantiate(PresentList[nextPresent], new Vector3(transform.position.x, transform.position.y, -2.0f), Quaternion.identity, propsParent);
			// Registered so PERSIST_PROPS refreshes the new gift after each level load.
			PERSIST_PROPS.instance.allProps.Add(newGift);          // add newly spawned gifts to the list to remember them each level change loading
			newGift.transform.parent = propsParent;
			newGift.GetComponent<Rigidbody2D>().isKinematic = false;
			mySpriteRenderer.enabled = false;
			// Waits one second so the particles and sound can play before the object is
			// deactivated.
			StartCoroutine("DisableDeliveryContainer");
			Analytics.CustomEvent("Reward_Opened_DeliveryBox");
		}
	}
	private IEnumerator DisableDeliveryContainer()
	{
		yield return new WaitForSeconds(1.0f);
		gameObject.SetActive(false);
	}
	public void SelectNextGift()
	{
		nextPresent = Random.Range(0, PresentList.Count);           // to set the number of presents available you changed the interval's 2nd number: presents index
		// Rerolls until the index is not one of the last five, so PresentList must hold at least
		// six entries. With six, each draw has only one allowed index.
		while ((nextPresent == LastFiveGifts[1]) || (nextPresent == LastFiveGifts[2]) || (nextPresent == LastFiveGifts[3]) || (nextPresent == LastFiveGifts[4]) || (nextPresent == LastFiveGifts[5]))
		{
			nextPresent = Random.Range(0, PresentList.Count);
		}
		// Shifts the history by one, dropping the oldest; the new pick becomes entry 1.
		LastFiveGifts[5] = LastFiveGifts[4];
		LastFiveGifts[4] = LastFiveGifts[3];
		LastFiveGifts[3] = LastFiveGifts[2];
		LastFiveGifts[2] = LastFiveGifts[1];
		LastFiveGifts[1] = nextPresent;
	}               // randomly select gifts with this method
}
