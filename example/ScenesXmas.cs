// Christmas, on level 1 at x -9..0 (where the camera pans to): the gift boxes under the tree and their two buttons,
// the tree's ad button and the portrait, the Christmas dinner, the oven with its two
// buttons and the pies, and the Christmas TV.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// The order of this array matters. Index i names cover i and picks xmasTableDishes[i], and
	/// covers 0 to 8 are wired to Turkey through Pudding in this order, so reordering it mislabels
	/// the dinner.
	/// </summary>
	static readonly string[] xmasFoods = { "Turkey", "Fish", "Ham", "Potatoes", "Carrots", "Greens", "Sauce", "Cake", "Pudding" };
	/// <summary>
	/// XmasHouse fills these lists and XmasLevel reads them, so XmasHouse must run first or they
	/// are still null.
	/// </summary>
	static List<GameObject> xmasGifts, xmasTableDishes, xmasOvenDishes, xmasPies;

	// The prefabs: presents, dishes for the table and the oven, pies (food goes onto the Plate among the props).
	static partial void XmasHouse()
	{
		xmasGifts = new List<GameObject>();
		for (int i = 1; i <= 6; i++) xmasGifts.Add(PrefabProp("Gift_0" + i).gameObject);
		xmasTableDishes = new List<GameObject>();
		xmasOvenDishes = new List<GameObject>();
		// Each food yields two dish props. For "Turkey" these are "Dish_Turkey" for the table and
		// "OvenDish_Turkey" in the oven, giving nine of each in matching order.
		foreach (string food in xmasFoods)
		{
			xmasTableDishes.Add(DinnerDish("Dish_" + food, XMAS_Dinner_Dish.sourceOfFood.table));
			xmasOvenDishes.Add(DinnerDish("OvenDish_" + food, XMAS_Dinner_Dish.sourceOfFood.oven));
		}
		xmasPies = new List<GameObject>();
		// The pies "Pie_01" to "Pie_06" are built as table dishes.
		for (int i = 1; i <= 6; i++) xmasPies.Add(DinnerDish("Pie_0" + i, XMAS_Dinner_Dish.sourceOfFood.table));
	}

	// A dish prop (picked up while in the oven) holding its portion: a food prop hidden on the dish
	// whose collider wakes when the dish is on the table.
	static GameObject DinnerDish(string name, XMAS_Dinner_Dish.sourceOfFood source)
	{
		Prop_Controller prop = PrefabProp(name);
		prop.isDish = true;
		XMAS_Dinner_Dish dish = prop.gameObject.AddComponent<XMAS_Dinner_Dish>();
		dish.foodSource = source;
		// inOven is true only for oven dishes, and InOvenCollider is the dish prop's own box.
		dish.inOven = source == XMAS_Dinner_Dish.sourceOfFood.oven;
		dish.InOvenCollider = prop.GetComponent<BoxCollider2D>();
		dish.mySpriteRenderer = prop.mySpriteRenderer;
		dish.numberOfServings = 4;
		// For "Dish_Turkey" these sprites are "Dish_Turkey_3", "Dish_Turkey_2" and
		// "Dish_Turkey_1".
		dish.portions03 = Art(name + "_3");
		dish.portions02 = Art(name + "_2");
		dish.portions01 = Art(name + "_1");

		Prop_Controller portion = Prop(name + "_Portion", prop.transform, 0, 0.2f, 1, "Food");
		// Whatever position Prop gave the portion, it is set here to local (0, 0.2, -1) on the
		// dish.
		portion.transform.localPosition = new Vector3(0, 0.2f, -1);
		portion.isportion = true;
		portion.mySpriteRenderer.enabled = false;
		Food(portion);
		XMAS_Dinner_Serving serving = portion.gameObject.AddComponent<XMAS_Dinner_Serving>();
		serving.ServingDish = prop.transform;
		serving.myBoxCollider2D = portion.GetComponent<BoxCollider2D>();
		serving.myBoxCollider2D.size = new Vector2(0.5f, 0.5f);
		// The portion's 0.5 by 0.5 box starts off. The dish keeps the same collider instance in
		// PortionCollider2d.
		serving.myBoxCollider2D.enabled = false;
		dish.PortionCollider2d = serving.myBoxCollider2D;
		return prop.gameObject;
	}

	static partial void XmasLevel(int level)
	{
		// Every Christmas object is built on level 1 only.
		if (level != 1) return;

		// Gift boxes under the tree, hidden until a button reveals them; a tapped box unwraps a present.
		XMAS_Controller gifts = Obj("XMAS_Controller", null, 0, 0, 0).AddComponent<XMAS_Controller>();
		gifts.PresentList = xmasGifts;
		for (int i = 1; i <= 5; i++)
		{
			// x = -9.6 + 1.2i, so box 1 sits at -8.4 and box 5 at -3.6. That gives five boxes for
			// the six presents in PresentList.
			GameObject box = Tappable("XMAS_Present_0" + i, null, -9.6f + 1.2f * i, FloorY(2), 1, 1, t => t.triggerXmasPresent = true);
			XMAS_Present present = box.AddComponent<XMAS_Present>();
			present.isAvailable = true;
			present.myXMASController = gifts;
			present.mySpriteRenderer = Renderer(box, "GiftBox");
			// Each box starts both invisible and untappable.
			present.mySpriteRenderer.enabled = false;
			present.myBoxCollider2D = box.GetComponent<BoxCollider2D>();
			present.myBoxCollider2D.enabled = false;
			present.GiftBoxParticleSystemPoof = Particles(Obj("Poof", box.transform, 0, 0, 0));
			present.GiftBoxParticleSystemSparkle = Particles(Obj("Sparkle", box.transform, 0, 0, 0));
			present.GiftGlow_PE = Particles(Obj("Glow", box.transform, 0, 0, 0));
			present.GiftConfetti_PE = Particles(Obj("Confetti", box.transform, 0, 0, 0));
			// Poof and sparkle share a single AudioSource.
			present.AudioSourceSparkle = present.AudioSourcePoof = box.AddComponent<AudioSource>();
			present.myAnimator = box.AddComponent<Animator>();
			gifts.BoxList.Add(box);
		}
		XMAS_PresentButton_Free giftTimer = Obj("XMAS_PresentButton_Free", null, 0, 0, 0).AddComponent<XMAS_PresentButton_Free>();
		TimerButton(giftTimer.gameObject, out giftTimer.UnclickedButton, out giftTimer.RadialTimer, out giftTimer.LoadingBar, out giftTimer.myAnimator, out giftTimer.myAudioSource);
		// The free timer button's click calls TimerButtonPressed(true). Its speed of 50 is half
		// the oven timer's speed.
		giftTimer.UnclickedButton.GetComponent<Button>().onClick.AddListener(() => giftTimer.TimerButtonPressed(true));
		giftTimer.myXMASController = gifts;
		giftTimer.speed = 50;
		gifts.TimerButton = giftTimer;
		// The button is again created without an action, because the handler needs the component
		// added to it afterwards.
		Button giftAd = UIButton("XMAS_PresentButton_AdView", null, null);
		XMAS_PresentButton_AdView giftAdView = giftAd.gameObject.AddComponent<XMAS_PresentButton_AdView>();
		giftAd.onClick.AddListener(() => giftAdView.ShowRewardedAd());
		giftAdView.myXMASController = gifts;
		giftAdView.timerButton = giftTimer.gameObject;
		giftAdView.myAnimator = giftAd.gameObject.AddComponent<Animator>();
		giftAdView.myAudioSource = giftAd.gameObject.AddComponent<AudioSource>();
		gifts.AdButton = giftAdView;

		// The portrait: eight lights, one per ad watched at the tree button; Santa and the elf wait off stage.
		GameObject frame = Obj("XMAS_Portrait", null, -7, 4, -1);
		XMAS_Portrait portrait = frame.AddComponent<XMAS_Portrait>();
		portrait.myPortraitSpriteRenderer = Renderer(frame, "SantaPortrait");
		portrait.ElfPortriat = Art("ElfPortrait");
		portrait.LightsGameobject = Obj("Lights", frame.transform, 0, 0, 0);
		SpriteRenderer[] lights = new SpriteRenderer[8];
		for (int i = 0; i < 8; i++)
		{
			// Light x runs as -1.4 + 0.4i, from -1.4 for i = 0 to 1.4 for i = 7, at y 1 under
			// LightsGameobject. All eight lights start off.
			lights[i] = Renderer(Obj("Light_0" + (i + 1), portrait.LightsGameobject.transform, -1.4f + 0.4f * i, 1, 0), "Light");
			lights[i].enabled = false;
		}
		portrait.Light01 = lights[0]; portrait.Light02 = lights[1]; portrait.Light03 = lights[2]; portrait.Light04 = lights[3];
		portrait.Light05 = lights[4]; portrait.Light06 = lights[5]; portrait.Light07 = lights[6]; portrait.Light08 = lights[7];
		portrait.Santa = Obj("Santa", null, -7, 10, -22);
		Renderer(portrait.Santa, "Santa");
		portrait.SantaParticleSystem = Particles(portrait.Santa);
		portrait.Elf = Obj("Elf", null, -5, 10, -22);
		Renderer(portrait.Elf, "Elf");
		portrait.ElfParticleSystem = Particles(portrait.Elf);
		GameObject tree = Tappable("XMAS_TreeButton", null, -8.5f, 1.5f, 1, 1, t => t.triggerXmasTreeAd = true);
		XMAS_TreeButton treeButton = tree.AddComponent<XMAS_TreeButton>();
		treeButton.mySpriteRenderer = Renderer(tree, "TreeAdButton");
		treeButton.MyPortrait = portrait;

		// The Christmas dinner: nine covered dishes revealed three at a time.
		XMAS_DinnerController dinner = Obj("XMAS_DinnerController", null, 0, 0, 0).AddComponent<XMAS_DinnerController>();
		XMAS_Dinner_CoveredDish[] covers = new XMAS_Dinner_CoveredDish[9];
		for (int i = 0; i < 9; i++)
		{
			// The covers run from x -8.8 for i = 0 to -0.8 for i = 8. Each cover holds the table
			// dish of the same index.
			GameObject go = Tappable("Cover_" + xmasFoods[i], null, -8.8f + i, -1, 0.9f, 0.9f, t => t.triggerXmasServingDish = true);
			XMAS_Dinner_CoveredDish cover = go.AddComponent<XMAS_Dinner_CoveredDish>();
			cover.myXMASDinnerController = dinner;
			cover.mySpriteRenderer = Renderer(go, "DishCover");
			cover.mySpriteRenderer.enabled = false;
			cover.myBoxCollider2D = go.GetComponent<BoxCollider2D>();
			cover.myBoxCollider2D.enabled = false;
			cover.GiftBoxParticleSystemPoof = Particles(Obj("Poof", go.transform, 0, 0, 0));
			cover.GiftBoxParticleSystemSparkle = Particles(Obj("Sparkle", go.transform, 0, 0, 0));
			cover.AudioSourceSparkle = cover.AudioSourcePoof = go.AddComponent<AudioSource>();
			cover.myAnimator = go.AddComponent<Animator>();
			cover.thisDish = xmasTableDishes[i];
			covers[i] = cover;
		}
		dinner.Turkey = covers[0]; dinner.Fish = covers[1]; dinner.Ham = covers[2]; dinner.Potatoes = covers[3]; dinner.Carrots = covers[4];
		dinner.Greens = covers[5]; dinner.Sauce = covers[6]; dinner.Cake = covers[7]; dinner.Pudding = covers[8];
		// Here the action is passed straight to UIButton, because dinner already exists when the
		// button is made.
		UIButton("ServeDinnerButton", null, () => dinner.ServeDinner());

		// The oven: its timer cooks the next dish; its ad button serves the next pie and a star.
		GameObject ovenGo = Obj("XMAS_Oven", null, -5, 2, -12);
		XMAS_Oven oven = ovenGo.AddComponent<XMAS_Oven>();
		oven.mySpriteRenderer = Renderer(ovenGo, "OvenClosed");
		oven.closedDoor = Art("OvenClosed");
		oven.openDoor = Art("OvenOpen");
		oven.myAudioSource = ovenGo.AddComponent<AudioSource>();
		oven.openClip = new AudioClip("OvenOpen");
		oven.closeClip = new AudioClip("OvenClose");
		oven.DishList = xmasOvenDishes;
		XMAS_OvenButton_Free ovenTimer = Obj("XMAS_OvenButton_Free", null, 0, 0, 0).AddComponent<XMAS_OvenButton_Free>();
		TimerButton(ovenTimer.gameObject, out ovenTimer.UnclickedButton, out ovenTimer.RadialTimer, out ovenTimer.LoadingBar, out ovenTimer.myAnimator, out ovenTimer.myAudioSource);
		ovenTimer.UnclickedButton.GetComponent<Button>().onClick.AddListener(() => ovenTimer.TimerButtonPressed(true));
		ovenTimer.myXMASOven = oven;
		// The oven timer's speed of 100 is twice the gift timer's.
		ovenTimer.speed = 100;
		oven.TimerButton = ovenTimer;
		VILL_PieController pies = Obj("PieController", null, -3, FloorY(1), -11).AddComponent<VILL_PieController>();
		pies.Pies = xmasPies;
		// PiePosition is a copy of the controller's world position at build time, (-3, FloorY(1),
		// -11).
		pies.PiePosition = pies.transform.position;
		pies.myPE = Particles(pies.gameObject);
		pies.mySE = pies.gameObject.AddComponent<AudioSource>();
		Button ovenAd = UIButton("XMAS_OvenButton_AdView", null, null);
		XMAS_OvenButton_AdView ovenAdView = ovenAd.gameObject.AddComponent<XMAS_OvenButton_AdView>();
		ovenAd.onClick.AddListener(() => ovenAdView.ShowRewardedAd());
		ovenAdView.myButton = ovenAd;
		// The field myXMASDinnerController receives the pie controller.
		ovenAdView.myXMASDinnerController = pies;
		ovenAdView.timerButton = ovenTimer.gameObject;
		ovenAdView.myAnimator = ovenAd.gameObject.AddComponent<Animator>();
		ovenAdView.myAudioSource = ovenAd.gameObject.AddComponent<AudioSource>();

		// The Christmas TV: its screen shows whether an ad is ready; a tap plays it.
		GameObject tv = Tappable("XMAS_TV", null, -2, 4, 2, 1.5f, t => t.triggerAd = true);
		XMAS_TV xmasTv = tv.AddComponent<XMAS_TV>();
		xmasTv.mySpriteRenderer = Renderer(tv, "XmasTVOn");
		xmasTv.tvOn = Art("XmasTVOn");
		xmasTv.tvOff = Art("XmasTVOff");
	}

	// A timer button's parts: the unclicked face, the radial timer with its loading bar, animator and sound.
	static void TimerButton(GameObject go, out GameObject unclicked, out GameObject radial, out GameObject bar, out Animator animator, out AudioSource sound)
	{
		// The unclicked face is a UI button child of go with no click action. Callers add that
		// action after this method returns.
		unclicked = UIButton("UnclickedButton", go.transform, null).gameObject;
		radial = Obj("RadialTimer", go.transform, 0, 0, 0);
		bar = Obj("LoadingBar", radial.transform, 0, 0, 0);
		bar.AddComponent<Image>();
		// Deactivating the radial timer also hides its child loading bar until the timer is shown.
		radial.SetActive(false);
		animator = go.AddComponent<Animator>();
		sound = go.AddComponent<AudioSource>();
	}
}
