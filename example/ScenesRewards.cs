// Stars and rewards: the TV on each floor, the front door and its deliveries.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	static partial void RewardsHud(Transform hud)
	{
		// The reward meter's "show" and "hide" clips slide it into view and out of it; hidden, its button is out of reach.
		UI_Reward_Meter meter = hud.GetComponent<PERSISTENCE>().myRewardMeter;
		// Clip events call Show and Hide by name, so this component must sit on the meter and hold
		// the button before either clip plays.
		RewardMeterClips clips = meter.gameObject.AddComponent<RewardMeterClips>();
		clips.button = meter.myButton.gameObject;
		// The button starts out of reach and stays so until the "show" clip fires its event.
		clips.button.SetActive(false);
		// At time 0 the button comes into view as the "show" clip starts and leaves as the "hide"
		// clip starts, not when either slide ends.
		meter.myRewardMeterAnimator.AddEvent("show", 0, "Show");
		meter.myRewardMeterAnimator.AddEvent("hide", 0, "Hide");
	}

	static partial void RewardsHouse()
	{
		// The delivery box opens to one of its presents.
		Prop_DeliveryBox delivery = PrefabProp("DeliveryBox", "DeliveryBox").gameObject.AddComponent<Prop_DeliveryBox>();
		DeliveryParts(delivery.gameObject, out delivery.LargeCollider, out delivery.mySpriteRenderer, out delivery.myPE, out delivery.mySE);
		delivery.propsParent = House.transform;
		// Names run Present_01 to Present_08. The "0" prefix is fixed, so a count above 9 would
		// ask for "Present_010".
		for (int i = 0; i < 8; i++) delivery.PresentList.Add(PrefabProp("Present_0" + (i + 1)).gameObject);
		House.DeliveryBox = delivery.gameObject;

		// The pizza box opens to an open box with its slices.
		Prop_PizzaBox_Open open = PrefabProp("PizzaBox_Open").gameObject.AddComponent<Prop_PizzaBox_Open>();
		// Four servings, one for each of the four portion sprites set below.
		open.numberOfServings = 4;
		open.mySpriteRenderer = open.GetComponent<SpriteRenderer>();
		// The box is picked by its front edge: the slices, cloned to its middle, are picked above it.
		BoxCollider2D edge = open.GetComponent<BoxCollider2D>();
		// A 2 by 0.4 strip centred 0.75 below the pivot spans y -0.95 to -0.55, leaving the middle
		// of the box to the slices.
		edge.size = new Vector2(2, 0.4f);
		edge.offset = new Vector2(0, -0.75f);
		open.portionSprites = new[] { Art("PizzaBox_1"), Art("PizzaBox_2"), Art("PizzaBox_3"), Art("PizzaBox_4") };
		Prop_Controller slice = Prop("PizzaSlice", open.transform, 0, 0, 1, "Food");
		slice.isSliceOfPizza = true;
		// This replaces the placement Prop gave: the slice sits at the box's centre, 1 nearer in
		// z.
		slice.transform.localPosition = new Vector3(0, 0, -1);
		Prop_Food_PizzaSlice portion = slice.gameObject.AddComponent<Prop_Food_PizzaSlice>();
		portion.PizzaBox = open.transform;
		portion.myBoxCollider2D = slice.GetComponent<BoxCollider2D>();
		Food(slice);
		// The slice is hidden until the open box shows it.
		slice.mySpriteRenderer.enabled = false;
		Prop_PizzaBox_Closed pizza = PrefabProp("PizzaBox", "PizzaBox").gameObject.AddComponent<Prop_PizzaBox_Closed>();
		DeliveryParts(pizza.gameObject, out pizza.LargeCollider, out pizza.mySpriteRenderer, out pizza.myPE, out pizza.mySE);
		pizza.openPizzaBox = open.gameObject;
		House.pizzaBox = pizza.gameObject;

		// The grocery bag spills its groceries.
		Prop_GroceryBag bag = PrefabProp("GroceryBag", "GroceryBag").gameObject.AddComponent<Prop_GroceryBag>();
		DeliveryParts(bag.gameObject, out bag.LargeCollider, out bag.mySpriteRenderer, out bag.myPE, out bag.mySE);
		foreach (string grocery in new[] { "Milk", "Bread", "Carrot" }) bag.groceryList.Add(Food(PrefabProp(grocery, "Food")));
		House.groceryBag = bag.gameObject;
	}

	// A delivery arrives big (its large collider over the doorstep) with its wrapping hidden.
	static void DeliveryParts(GameObject go, out BoxCollider2D large, out SpriteRenderer renderer, out ParticleSystem effect, out AudioSource sound)
	{
		// The 2 by 2 collider is the one the delivery fields name as large.
		large = Box(go, 2, 2);
		renderer = go.GetComponent<SpriteRenderer>();
		renderer.enabled = false;
		effect = Particles(go);
		sound = go.GetComponent<AudioSource>();
	}

	static partial void RewardsLevel(int level)
	{
		// The TV: tap it for the full-screen panel; its screen shows whether an ad is ready.
		GameObject tv = Tappable("TV", null, level == 1 ? 58 : 44, 1, 2, 1.5f, t => t.triggerPanel = true);
		MON_Ads ads = tv.AddComponent<MON_Ads>();
		ads.adsAvailable = true;
		ads.myAnimator = tv.AddComponent<Animator>();
		ads.mySpriteRenderer = Renderer(tv, "TVOn");
		ads.myPE = Particles(tv);
		ads.mySE = tv.AddComponent<AudioSource>();
		ads.offScreen = Art("TVOff");
		ads.myCollider = tv.GetComponent<BoxCollider2D>();

		// Only level 1 has the front door and its deliveries.
		if (level != 1) return;
		// The front door: the delivery man opens it, leaves the package, and the reward meter comes back.
		GameObject door = Obj("FrontDoor", null, 50, -2, -1);
		ENV_FrontDoor front = door.AddComponent<ENV_FrontDoor>();
		front.myAnimator = door.AddComponent<Animator>();
		front.frontDoorAnimator = front.myAnimator;
		// ActivateDelivery fires 1 second into "OpenDoor" and CompleteDelivery at 3 seconds, so
		// the package appears before the delivery completes.
		front.myAnimator.AddEvent("OpenDoor", 1f, "ActivateDelivery");
		front.myAnimator.AddEvent("OpenDoor", 3f, "CompleteDelivery");
		front.mySpriteRenderer = Renderer(door, "FrontDoor");
		front.postmanSprite = Art("Postman");
		front.pizzaGuySprite = Art("PizzaGuy");
		front.groceryGuySprite = Art("GroceryGuy");
		front.DeliveryBoxPosition = new Vector3(50, FloorY(2), -12);
	}
}

// Stands in for what the reward meter's "show" and "hide" clips animate: the button in view or out of it.
public class RewardMeterClips : MonoBehaviour
{
	public GameObject button;

	void Show() { button.SetActive(true); }
	void Hide() { button.SetActive(false); }
}
