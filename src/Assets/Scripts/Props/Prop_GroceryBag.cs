#region  list of namespaces
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
#endregion
/// <summary>
/// this script is attached to the grocery bag brought by the grocery guy
/// first pick collects it, second pick spills its groceries around it
/// </summary>
public class Prop_GroceryBag : MonoBehaviour
{
	[Header("References to Components")]
	public BoxCollider2D LargeCollider;
	public SpriteRenderer mySpriteRenderer;
	public Animator frontDoorAnimator;
	public ParticleSystem myPE;
	public AudioSource mySE;

	[Header("Groceries")]
	public List<GameObject> groceryList;
	public float spillSpread = 0.5f;   // horizontal gap between spilled groceries

	private bool isCollected;

	// SELECT GROCERY BAG --------------------------------------------
	public void OnSelect()
	{
		if (!isCollected)
		{
			frontDoorAnimator.SetTrigger("HidePostman");
			LargeCollider.enabled = false;
			mySpriteRenderer.enabled = true;
			isCollected = true;
			Analytics.CustomEvent("Reward_Collected_GroceryBag");
		}
		else if (isCollected)
		{
			isCollected = false;
			myPE.Play();
			mySE.Play();

			SpillGroceries();

			mySpriteRenderer.enabled = false;
			StartCoroutine(DisableDeliveryContainer());
			Analytics.CustomEvent("Reward_Opened_GroceryBag");
		}
	}
	// spawn every grocery side by side, centred on the bag, and let them drop
	private void SpillGroceries()
	{
		Transform propsParent = PERSIST_PROPS.instance.gameObject.transform;

		for (int i = 0; i < groceryList.Count; i++)
		{
			float xOffset = (i - (groceryList.Count - 1) / 2.0f) * spillSpread;
			GameObject newGrocery = Instantiate(groceryList[i], new Vector3(transform.position.x + xOffset, transform.position.y, -2.0f), Quaternion.identity, propsParent);
			PERSIST_PROPS.instance.allProps.Add(newGrocery);          // remember spilled groceries each level change loading
			newGrocery.GetComponent<Rigidbody2D>().isKinematic = false;
		}
	}
	private IEnumerator DisableDeliveryContainer()
	{
		yield return new WaitForSeconds(1.0f);
		gameObject.SetActive(false);
	}
}
