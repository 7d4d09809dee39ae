// Rooms and the rest: things to tap, the kitchen, the washing machine, a
// frying pan and two costumes to wash, particle effects and the objects only a scene calls.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// The pan is a child object of the frying pan prop, placed at local z 0.1, and it carries its
	/// own 0.8 by 0.4 box and particle system.
	/// </summary>
	static partial void RoomsHouse()
	{
		// The frying pan: its pan (a child) sizzles on a hob whose burners are on.
		Prop_Controller pan = HouseProp("FryingPan", 46, FloorY(2), 1);
		GameObject panGo = Obj("Pan", pan.transform, 0, 0, 0.1f);
		Box(panGo, 0.8f, 0.4f);
		Prop_FryingPan fryingPan = panGo.AddComponent<Prop_FryingPan>();
		fryingPan.myParticleSystem = Particles(panGo);
		// The pan child is given the parent prop's sorting group, so both draw as one group.
		fryingPan.mySortingGroup = pan.mySortingGroup;

		// The toilet paper pool's six sheets, props waiting to be dispensed on level 1.
		for (int i = 0; i < 6; i++) Prop("PoolSheet_0" + (i + 1), House.transform, 73, 0, 1, "ToiletPaper").gameObject.SetActive(false);

		// Two costumes to wash, crumpled: each folds back when washed.
		for (int i = 0; i < 2; i++)
		{
			// Costumes are spaced 3 apart: i = 0 sits at x 64.5 and i = 1 at x 67.5, on either
			// side of the washing machine at x 66.4.
			Prop_Costume costume = Costume(HouseProp("WashCostume_0" + (i + 1), 64.5f + 3 * i, FloorY(1), 1, "Costume", 1), i);
			costume.isFolded = false;
			// The colour is taken by the same index i, so crumpledOutfitColors needs at least two
			// entries or this line throws.
			costume.crumpledOutfitColor = costume.crumpledOutfitColors[i];
		}
	}

	static partial void RoomsLevel(int level)
	{
		// Level 2 builds only the bathtub and returns. Everything below this block is built on
		// every other level: the lamp, kitchen, washing machine, effects and pool.
		if (level == 2)
		{
			GameObject bathtub = Tappable("Bathtub", null, 48, -2, 3, 1.5f, t => t.triggerBathtub = true);
			ENV_Bathtub bath = bathtub.AddComponent<ENV_Bathtub>();
			bath.myAnimator = bathtub.AddComponent<Animator>();
			bath.myParticleSystem = Particles(bathtub);
			return;
		}

		// Things that switch and switch back when tapped.
		GameObject lamp = Tappable("Lamp", null, 41, 4, 1.5f, 1.5f, t => t.triggerLamp = true);
		ENV_Lamp lampLight = lamp.AddComponent<ENV_Lamp>();
		// The light is a child renderer at the lamp's origin. It starts disabled, so the lamp
		// starts dark.
		lampLight.lightSpriteRenderer = Renderer(Obj("Light", lamp.transform, 0, 0, 0), "LampLight");
		lampLight.lightSpriteRenderer.enabled = false;
		lampLight.myAudioSource = lamp.AddComponent<AudioSource>();

		GameObject window = Tappable("Window", null, 43.5f, 4, 2, 2, t => t.triggerWindow = true);
		ENV_Window glass = window.AddComponent<ENV_Window>();
		// The renderer starts on the same "OpenWindow" art that openWindow holds, so the window
		// begins open.
		glass.mySpriteRenderer = Renderer(window, "OpenWindow");
		glass.openWindow = Art("OpenWindow");
		glass.closedWindow = Art("ClosedWindow");
		glass.myAudioSource = window.AddComponent<AudioSource>();
		glass.openClip = new AudioClip("OpenWindow");
		glass.closeClip = new AudioClip("CloseWindow");

		GameObject radio = Tappable("Radio", null, 46, 4, 1.5f, 1, t => t.triggerRadio = true);
		radio.AddComponent<ENV_Radio>().myAudioSource = radio.AddComponent<AudioSource>();
		GameObject sound = Tappable("SoundEffect", null, 48.5f, 4, 1.5f, 1.5f, t => t.triggerSE = true);
		sound.AddComponent<ENV_SE>().myAudioSource = sound.AddComponent<AudioSource>();

		GameObject fireplace = Tappable("Fireplace", null, 41, 1.5f, 2, 2, t => t.triggerFireplace = true);
		ENV_Fireplace flame = fireplace.AddComponent<ENV_Fireplace>();
		flame.mySpriteRenderer = Renderer(Obj("Flame", fireplace.transform, 0, 0, 0), "Flame");
		flame.mySpriteRenderer.enabled = false;

		GameObject animated = Tappable("AnimatedObject", null, 43.5f, 1.5f, 1.5f, 1.5f, t => t.triggerAnimation = true);
		ENV_TriggerAnimation animation = animated.AddComponent<ENV_TriggerAnimation>();
		animation.canBeSwitchedOff = true;
		animation.myAnimator = animated.AddComponent<Animator>();

		GameObject tree = Tappable("XmasTree", null, 46, 1.5f, 1.5f, 2, t => t.triggerXmasTree = true);
		ENV_XmasTree xmasTree = tree.AddComponent<ENV_XmasTree>();
		xmasTree.Lights = Obj("Lights", tree.transform, 0, 0, 0);
		xmasTree.Lights.SetActive(false);
		xmasTree.myAudioSource = tree.AddComponent<AudioSource>();

		// The returned door is dropped because nothing else here refers to it. With the name
		// "Door", its sprites are "ClosedDoor" and "OpenDoor".
		Door("Door", 48.5f, 1.5f, null);

		// The double door of a closet: closed, it hides the props behind it.
		GameObject closet = Tappable("DoubleDoor", null, 48.5f, -1, 2, 1.5f, t => t.triggerDoubleDoor = true);
		// Unity throws when an object is given a tag that is not defined in the project, so
		// "ClosetDoor" must exist there. The same applies to "Hob" and "Machine" below.
		closet.tag = "ClosetDoor";
		ENV_DoubleDoor doubleDoor = closet.AddComponent<ENV_DoubleDoor>();
		// DoorParts names its parts from "DoubleDoor": the renderer starts on "ClosedDoubleDoor",
		// and the clips are "OpenDoubleDoor" and "CloseDoubleDoor".
		DoorParts(closet, out doubleDoor.mySpriteRenderer, out doubleDoor.myAudioSource, out doubleDoor.openClip, out doubleDoor.closeClip);
		doubleDoor.closedDoor = Art("ClosedDoubleDoor");
		doubleDoor.openDoor = Art("OpenDoubleDoor");
		// The two open-leaf colliders sit at local x -1.2 and 1.2 and start off. The closed
		// collider at 0 starts on, so the closet begins shut.
		doubleDoor.LeftDoorColliderOpened = DoorCollider("LeftOpened", closet.transform, -1.2f, false);
		doubleDoor.RightDoorColliderOpened = DoorCollider("RightOpened", closet.transform, 1.2f, false);
		doubleDoor.DoorColliderClosed = DoorCollider("Closed", closet.transform, 0, true);
		// GetComponent looks only at the closet object itself, so it returns the tap box rather
		// than one of the leaf colliders, which live on child objects.
		doubleDoor.TriggerCollider = closet.GetComponent<BoxCollider2D>();

		// The kitchen: hob and burners, oven and dishwasher behind their doors.
		GameObject kitchen = Obj("Kitchen", null, 0, 0, 0);
		GameObject hobGo = Obj("Hob", kitchen.transform, 42, -3.75f, 0);
		hobGo.tag = "Hob";
		Box(hobGo, 2, 1.5f);
		Machine_Kitchen_Hob hob = hobGo.AddComponent<Machine_Kitchen_Hob>();
		// The burners are a separate tappable object at y -2.3, above the hob box at y -3.75. They
		// hold the hob through myHob.
		GameObject burnersGo = Tappable("HobBurners", kitchen.transform, 42, -2.3f, 1.5f, 0.6f, t => t.triggerHob = true);
		ENV_Hob_Burners burners = burnersGo.AddComponent<ENV_Hob_Burners>();
		burners.myHob = hob;
		burners.myAnimator = burnersGo.AddComponent<Animator>();

		GameObject ovenGo = Obj("Oven", kitchen.transform, 44.5f, -1.8f, 0);
		Machine_Kitchen_Oven oven = ovenGo.AddComponent<Machine_Kitchen_Oven>();
		oven.OvenLight = Renderer(Obj("OvenLight", ovenGo.transform, 0, 0, 0), "OvenLight");
		oven.OvenLight.enabled = false;
		// The oven door is built by Door with no parent, at the oven's own position. Its callback
		// runs after isConnectedToMachine is set and links the door back to ovenGo.
		oven.OvenDoor = Door("OvenDoor", 44.5f, -1.8f, d => { d.typeOfMachine = ENV_Door.MachineType.Oven; d.MachineGO = ovenGo; });
		// The kitchen root's Machine_Kitchen receives the same door and light instances as the
		// oven component.
		Machine_Kitchen kitchenMachine = kitchen.AddComponent<Machine_Kitchen>();
		kitchenMachine.OvenDoor = oven.OvenDoor;
		kitchenMachine.OvenLight = oven.OvenLight;

		GameObject dishwasherGo = Obj("Dishwasher", kitchen.transform, 46.5f, -1.8f, 0);
		Machine_Kitchen_Dishwasher dishwasher = dishwasherGo.AddComponent<Machine_Kitchen_Dishwasher>();
		dishwasher.DishwasherDrawer = Renderer(Obj("Drawer", dishwasherGo.transform, 0, 0, 0), "DishwasherDrawer");
		dishwasher.DishwasherDrawer.enabled = false;
		dishwasher.myParticleSystem = Particles(dishwasherGo);
		dishwasher.DishwasherDoor = Door("DishwasherDoor", 46.5f, -1.8f, d => { d.typeOfMachine = ENV_Door.MachineType.Dishwasher; d.MachineGO = dishwasherGo; });

		// The washing machine keeps five costumes (in PERSISTENCE); its ad button runs the wash cycle.
		GameObject machineGo = Obj("WashingMachine", null, 66.4f, -1.8f, 0);
		machineGo.tag = "Machine";
		Box(machineGo, 2, 2, 0, -1);
		MACHINE_Container container = machineGo.AddComponent<MACHINE_Container>();
		Machine_WashingMachine washer = machineGo.AddComponent<Machine_WashingMachine>();
		washer.washCycleAnimator = machineGo.AddComponent<Animator>();
		// The washer door is a child at local (0, -1, -1), in front of the machine.
		GameObject washerDoorGo = Obj("WashingMachineDoor", machineGo.transform, 0, -1, -1);
		ENV_Door washerDoor = washerDoorGo.AddComponent<ENV_Door>();
		// This door gets DoorParts but no open or closed colliders and no tap box, unlike doors
		// built with Door.
		DoorParts(washerDoorGo, out washerDoor.mySpriteRenderer, out washerDoor.myAudioSource, out washerDoor.openClip, out washerDoor.closeClip);
		washerDoor.closedDoor = Art("ClosedWashingMachineDoor");
		washerDoor.openDoor = Art("OpenWashingMachineDoor");
		washerDoor.isConnectedToMachine = true;
		washerDoor.typeOfMachine = ENV_Door.MachineType.WashingMachine;
		washerDoor.MachineGO = machineGo;
		washerDoor.doorOpen = true;
		washer.WashingMachineDoor = washerDoor;
		// The button is created without a click action because the handler needs adView, which is
		// added to the button afterwards.
		Button adButton = UIButton("WashingMachineAdButton", null, null);
		VILL_WashingMachineButton_AdView adView = adButton.gameObject.AddComponent<VILL_WashingMachineButton_AdView>();
		adButton.onClick.AddListener(() => adView.ShowRewardedAd());
		adView.myButton = adButton;
		adView.myWashingMachineContainer = container;
		adView.MyWashingMachineDoor = washerDoor;
		adView.myAnimator = adButton.gameObject.AddComponent<Animator>();
		adView.myAudioSource = adButton.gameObject.AddComponent<AudioSource>();
		// A single AudioSource serves both myAudioSource and ButtonAudioSource.
		adView.ButtonAudioSource = adView.myAudioSource;

		// Two particle effects that end themselves once their particles are done.
		for (int i = 0; i < 2; i++)
		{
			// When i = 0 this builds "Effect_Deactivate" at x 70 with OnlyDeactivate true. When i
			// = 1 it builds "Effect_Destroy" at x 72 with OnlyDeactivate false.
			GameObject effect = Obj(i == 0 ? "Effect_Deactivate" : "Effect_Destroy", null, 70 + 2 * i, 3, -1);
			Particles(effect).playOnAwake = true;
			effect.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = i == 0;
		}

		// What only a scene or an animation calls: a shop bag, a falling star, a toilet paper pool.
		GameObject bagGo = Obj("ShopBag", null, 71, 0, -1);
		Shop_Bag bag = bagGo.AddComponent<Shop_Bag>();
		bag.mySpriteRenderer = Renderer(bagGo, "EmptyBag");
		bag.emptyBag = Art("EmptyBag");
		bag.fullBag = Art("FullBag");
		bag.BackOfBag = Obj("BackOfBag", bagGo.transform, 0, 0, 0.5f);
		// The bag's ad view button is a hidden child placed one unit above the bag.
		bag.myButton = Obj("AdViewButton", bagGo.transform, 0, 1, 0);
		bag.myButton.SetActive(false);
		// This reads PERSISTENCE.instance and its star meter, so both must be set before
		// RoomsLevel runs, or this line throws.
		Obj("FallingStar", null, 73, 5, -1).AddComponent<ECON_Star>().nextStar = PERSISTENCE.instance.myStarMeter.Star01;
		TEMP_ToiletPaperPool pool = Obj("ToiletPaperPool", null, 73, 0, -1).AddComponent<TEMP_ToiletPaperPool>();
		GameObject[] sheets = new GameObject[6];
		// These are the six sheets RoomsHouse left inactive under House. Transform.Find also finds
		// inactive children, but if RoomsHouse has not run, Find returns null and .gameObject
		// throws.
		for (int i = 0; i < 6; i++) sheets[i] = House.transform.Find("PoolSheet_0" + (i + 1)).gameObject;
		pool.Sheet01 = sheets[0]; pool.Sheet02 = sheets[1]; pool.Sheet03 = sheets[2];
		pool.Sheet04 = sheets[3]; pool.Sheet05 = sheets[4]; pool.Sheet06 = sheets[5];
	}

	// A door that opens and shuts when tapped (opened or closed collider on), maybe with a machine behind it.
	static ENV_Door Door(string name, float x, float y, Action<ENV_Door> machine)
	{
		// Every door built here has a 1.5 by 1.2 tap box.
		GameObject go = Tappable(name, null, x, y, 1.5f, 1.2f, t => t.triggerDoor = true);
		ENV_Door door = go.AddComponent<ENV_Door>();
		DoorParts(go, out door.mySpriteRenderer, out door.myAudioSource, out door.openClip, out door.closeClip);
		door.closedDoor = Art("Closed" + name);
		door.openDoor = Art("Open" + name);
		// The opened collider sits at local x -1 and starts off. The closed collider sits at 0 and
		// starts on, so every door built here begins shut.
		door.DoorColliderOpened = DoorCollider("Opened", go.transform, -1, false);
		door.DoorColliderClosed = DoorCollider("Closed", go.transform, 0, true);
		door.TriggerCollider = go.GetComponent<BoxCollider2D>();
		// A null callback gives a plain door. Otherwise the callback runs last and can set or
		// override any field assigned above.
		if (machine != null)
		{
			door.isConnectedToMachine = true;
			machine(door);
		}
		return door;
	}

	static void DoorParts(GameObject go, out SpriteRenderer renderer, out AudioSource sound, out AudioClip open, out AudioClip close)
	{
		// The names come from go.name. For "DishwasherDoor" the renderer starts on
		// "ClosedDishwasherDoor" and the clips are "OpenDishwasherDoor" and "CloseDishwasherDoor".
		renderer = Renderer(go, "Closed" + go.name);
		sound = go.AddComponent<AudioSource>();
		open = new AudioClip("Open" + go.name);
		close = new AudioClip("Close" + go.name);
	}

	// A door leaf's collider, behind the door's own (the one a tap hits).
	static BoxCollider2D DoorCollider(string name, Transform door, float x, bool enabled)
	{
		BoxCollider2D box = Box(Obj(name, door, x, 0, 0.5f), 1, 1);
		// The enabled flag decides which leaf collider is live when the door is first built.
		box.enabled = enabled;
		return box;
	}
}
