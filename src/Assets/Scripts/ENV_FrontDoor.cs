/*
 * Spawns packages at the front door in a repeating order and swaps the delivery person's sprite to
 * match each one. Start pulls the package objects, the props parent and the reward meter from the
 * persistent singletons, and hands this door's animator to each persistent package.
 * ActivateDelivery needs those references, so Start must run before it. Each spawned package is
 * parented under the persistent props object and added to its prop list. CompleteDelivery
 * re-enables the reward meter's button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ENV_FrontDoor : MonoBehaviour
{
	// This is the global parent for all props
	public Transform propsParent;
	public Animator myAnimator;

	[Header("Packages")]
	public GameObject DeliveryBox;
	public GameObject pizzaBox, groceryBag;

	[Header("Sprites for Delivery Guys")]
	public Sprite postmanSprite;
	public Sprite pizzaGuySprite, groceryGuySprite;

	public SpriteRenderer mySpriteRenderer;

	public Vector3 DeliveryBoxPosition;

	public UI_Reward_Meter myRewardMeter;

	// Which delivery guy (and package they are delivering) do we switch to on the next cycle?
	static int deliveryPersonCounter = 1;
	public Animator frontDoorAnimator;

	void Start()
	{
		propsParent = PERSIST_PROPS.instance.gameObject.transform;

		PERSIST_PROPS.instance.DeliveryBox.GetComponent<Prop_DeliveryBox>().frontDoorAnimator = myAnimator;
		PERSIST_PROPS.instance.pizzaBox.GetComponent<Prop_PizzaBox_Closed>().frontDoorAnimator = myAnimator;
		PERSIST_PROPS.instance.groceryBag.GetComponent<Prop_GroceryBag>().frontDoorAnimator = myAnimator;

		myRewardMeter = PERSISTENCE.instance.myRewardMeter;

		// These persistent packages are the objects that ActivateDelivery clones.
		DeliveryBox = PERSIST_PROPS.instance.DeliveryBox;
		pizzaBox = PERSIST_PROPS.instance.pizzaBox;
		groceryBag = PERSIST_PROPS.instance.groceryBag;
	}

	public void ActivateDelivery()
	{
		// Selct a guy and box based on the deliveryPersonCounter
		switch (deliveryPersonCounter)
		{
			case 1:
				mySpriteRenderer.sprite = postmanSprite;
				GameObject thisDeliveryBox = Instantiate(DeliveryBox, DeliveryBoxPosition, Quaternion.identity);
				PERSIST_PROPS.instance.allProps.Add(thisDeliveryBox);
				thisDeliveryBox.transform.parent = propsParent;
				deliveryPersonCounter++;
				break;
			case 2:
				mySpriteRenderer.sprite = pizzaGuySprite;
				GameObject thisPizzaBox = Instantiate(pizzaBox, DeliveryBoxPosition, Quaternion.identity);
				PERSIST_PROPS.instance.allProps.Add(thisPizzaBox);
				thisPizzaBox.transform.parent = propsParent;
				deliveryPersonCounter++;
				break;
			case 3:
				mySpriteRenderer.sprite = groceryGuySprite;
				GameObject thisGroceryBag = Instantiate(groceryBag, DeliveryBoxPosition, Quaternion.identity);
				PERSIST_PROPS.instance.allProps.Add(thisGroceryBag);
				thisGroceryBag.transform.parent = propsParent;
				// Going back to 1 makes the fourth delivery the postman again.
				deliveryPersonCounter = 1;
				break;
		}
	}

	public void CompleteDelivery()
	{
		myRewardMeter.ReactivateButton();
	}

}
