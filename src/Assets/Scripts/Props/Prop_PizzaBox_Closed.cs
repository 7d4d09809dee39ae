#region  list of namespaces
using System.Collections;
using UnityEngine;
using UnityEngine.Analytics;
#endregion
/// <summary>
/// this script is attached to the closed pizza box brought by the pizza guy
/// first pick collects it, second pick swaps it for an open pizza box
/// </summary>
public class Prop_PizzaBox_Closed : MonoBehaviour
{
	[Header("References to Components")]
	public BoxCollider2D LargeCollider;
	public SpriteRenderer mySpriteRenderer;
	public Animator frontDoorAnimator;
	public ParticleSystem myPE;
	public AudioSource mySE;

	[Header("Open Pizza Box")]
	public GameObject openPizzaBox;

	private bool isCollected;

	// SELECT PIZZA BOX --------------------------------------------
	public void OnSelect()
	{
		if (!isCollected)
		{
			frontDoorAnimator.SetTrigger("HidePostman");
			LargeCollider.enabled = false;
			mySpriteRenderer.enabled = true;
			isCollected = true;
			Analytics.CustomEvent("Reward_Collected_PizzaBox");
		}
		else if (isCollected)
		{
			isCollected = false;
			myPE.Play();
			mySE.Play();

			Transform propsParent = PERSIST_PROPS.instance.gameObject.transform;
			GameObject newOpenPizzaBox = Instantiate(openPizzaBox, transform.position, Quaternion.identity, propsParent);
			PERSIST_PROPS.instance.allProps.Add(newOpenPizzaBox);          // remember the open box each level change loading
			mySpriteRenderer.enabled = false;
			StartCoroutine(DisableDeliveryContainer());
			Analytics.CustomEvent("Reward_Opened_PizzaBox");
		}
	}
	private IEnumerator DisableDeliveryContainer()
	{
		yield return new WaitForSeconds(1.0f);
		gameObject.SetActive(false);
	}
}
