// The scenes, built in code as Unity would load them from scene files: 0 the map, 1 the ground
// floor, 2 the first floor. This file holds the helpers, the map with the persistent HUD, the
// house that persists (dolls, props, character drawer) and each level's frame (camera, input,
// floors, staircase); the rooms' contents come from the other Scenes*.cs files.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Scene index to builder. Scenes 1 and 2 share BuildLevel and differ only in the level number
	/// passed on.
	/// </summary>
	public static void Register()
	{
		Engine.SceneBuilders[0] = BuildMap;
		Engine.SceneBuilders[1] = () => BuildLevel(1);
		Engine.SceneBuilders[2] = () => BuildLevel(2);
	}

	// Each Scenes*.cs file adds its own objects through these: the house's once (persistent props and
	// prefabs, under PROPS), the level's on every load of scene 1 or 2.
	static partial void PropsHouse();
	/// <summary>
	/// A partial method that no Scenes*.cs file implements is removed together with every call to
	/// it, so any file may leave any of these out.
	/// </summary>
	static partial void PropsLevel(int level);
	static partial void DollsHouse();
	static partial void DollsLevel(int level);
	static partial void DressHouse();
	static partial void RoomsHouse();
	static partial void RoomsLevel(int level);
	static partial void RewardsHud(Transform hud);
	static partial void RewardsHouse();
	static partial void RewardsLevel(int level);
	static partial void XmasHouse();
	static partial void XmasLevel(int level);

	#region Helpers
	public static Sprite Art(string name) { return new Sprite(name); }

	public static GameObject Obj(string name, Transform parent, float x, float y, float z = 0)
	{
		GameObject go = new GameObject(name);
		// With false the parent's transform is not baked in, so x, y and z below are local to the
		// parent. With no parent they are world coordinates.
		if (parent != null) go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	public static GameObject Prefab(string name)
	{
		return GameObject.CreatePrefab(name);
	}

	public static BoxCollider2D Box(GameObject go, float width, float height, float offsetX = 0, float offsetY = 0)
	{
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.offset = new Vector2(offsetX, offsetY);
		return box;
	}

	public static SpriteRenderer Renderer(GameObject go, string sprite)
	{
		SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
		// A null name leaves the renderer with no sprite.
		renderer.sprite = sprite == null ? null : Art(sprite);
		return renderer;
	}

	public static ParticleSystem Particles(GameObject go)
	{
		go.AddComponent<ParticleSystemRenderer>();
		return go.AddComponent<ParticleSystem>();
	}

	// A thing the player taps: layer 8, a collider and Tap_Controller with its one flag set.
	public static GameObject Tappable(string name, Transform parent, float x, float y, float width, float height, Action<Tap_Controller> flag)
	{
		GameObject go = Obj(name, parent, x, y, -1);
		go.layer = 8;
		Box(go, width, height);
		// flag is called once with the new controller and must not be null.
		flag(go.AddComponent<Tap_Controller>());
		return go;
	}

	// A UI button (screen space, never hit by a touch in the world).
	public static Button UIButton(string name, Transform parent, Action onClick)
	{
		GameObject go = Obj(name, parent, 0, 0, 0);
		go.layer = 5;
		Button button = go.AddComponent<Button>();
		// With a null onClick no listener is added here; the caller adds its own to the returned
		// button.
		if (onClick != null) button.onClick.AddListener(() => onClick());
		return button;
	}

	// A prop as Prop_Controller reads it: root on layer 17 with collider, body, sound, sorting
	// group and sprite; a foot child that meets floors. It rests (kinematic) until picked up.
	public static Prop_Controller Prop(string name, Transform parent, float x, float y, int level, string tag = "Untagged", int floorLayer = 2)
	{
		// Depth follows the floor: floor 1 gives z -11, floor 2 gives -12, floor 4 gives -14.
		return MakeProp(Obj(name, parent, x, y, -floorLayer - 10), level, tag, floorLayer);
	}

	// A prop that the scripts instantiate: it belongs to no scene.
	public static Prop_Controller PrefabProp(string name, string tag = "Untagged")
	{
		GameObject go = Prefab(name);
		// z -12 here, and level 1 with floor 2 below, match what Prop gives a level 1 prop on
		// floor 2.
		go.transform.localPosition = new Vector3(0, 0, -12);
		return MakeProp(go, 1, tag, 2);
	}

	static Prop_Controller MakeProp(GameObject go, int level, string tag, int floorLayer)
	{
		go.tag = tag;
		go.layer = 17;
		Box(go, 1, 1);
		Rigidbody2D body = go.AddComponent<Rigidbody2D>();
		body.isKinematic = true;
		go.AddComponent<AudioSource>();
		SortingGroup group = go.AddComponent<SortingGroup>();
		// The layer name is two-digit: floor 2 becomes "Floor02", floor 54 becomes "Floor54".
		group.sortingLayerName = "Floor" + floorLayer.ToString("00");
		// The sprite is named after the object, so the prop's name is also its art name.
		SpriteRenderer renderer = Renderer(go, go.name);
		// The foot sits 0.4 below the root, matching floorOffset and FloorY's 0.4, so a prop
		// placed at FloorY(n) has its foot on floor n's line.
		GameObject foot = Obj("Foot", go.transform, 0, -0.4f, 0);
		foot.AddComponent<Prop_Foot>();
		Box(foot, 0.4f, 0.1f);
		Prop_Controller prop = go.AddComponent<Prop_Controller>();
		// Both fields start at the level the prop was built for.
		prop.propIsOnLevel = level;
		prop.currentLevel = level;
		prop.floorOffset = 0.4f;
		prop.FloorLayer = floorLayer;
		prop.mySpriteRenderer = renderer;
		prop.myRigidbody2D = body;
		prop.mySortingGroup = group;
		return prop;
	}

	// A prop that PERSIST_PROPS keeps and refreshes on every level load.
	public static Prop_Controller HouseProp(string name, float x, float y, int level, string tag = "Untagged", int floorLayer = 2)
	{
		// House must already be set by BuildHouse; before that this line throws.
		Prop_Controller prop = Prop(name, House.transform, x, y, level, tag, floorLayer);
		House.allProps.Add(prop.gameObject);
		return prop;
	}

	// Food as Prop_Food reads it: two levels below its prop (the prop it hides once eaten).
	public static GameObject Food(Prop_Controller prop)
	{
		Obj("Bite", Obj("Food", prop.transform, 0, 0, 0).transform, 0, 0, 0).AddComponent<Prop_Food>();
		return prop.gameObject;
	}

	// A costume as Prop_Costume reads it: outfit sprites folded and unfolded, the colour each outfit
	// crumples in, and the stack part it checks when unfolded.
	public static Prop_Costume Costume(Prop_Controller prop, int outfit)
	{
		Prop_Costume costume = prop.gameObject.AddComponent<Prop_Costume>();
		costume.costumeOutfitIndex = outfit;
		costume.mySpriteRenderer = prop.mySpriteRenderer;
		costume.myRigidbody2D = prop.myRigidbody2D;
		costume.myPropController = prop;
		// The stack part sits on the prop's root, next to the costume.
		costume.myPropStack = prop.gameObject.AddComponent<Prop_Stackable>();
		costume.myPropStack.myPropController = prop;
		// Index i ties each outfit's folded, unfolded and crumpled entries together, so outfit
		// must be 0..3 to have them.
		Color[] colors = { new Color(1, 0, 0), new Color(0, 0, 1), new Color(0, 1, 0), new Color(1, 1, 0) };
		for (int i = 0; i < 4; i++)
		{
			costume.foldedOutfitList.Add(Art("Outfit" + i + "_Folded"));
			costume.unfoldedOutfitList.Add(Art("Outfit" + i + "_Unfolded"));
			costume.crumpledOutfitColors.Add(colors[i]);
		}
		costume.crumpledOutfitSprite = Art("CrumpledOutfit");
		return costume;
	}

	// Where a prop of a floor level stands: the floor's line plus the prop's foot offset.
	public static float FloorY(int floorLayer) { return FloorLine(floorLayer) + 0.4f; }
	/// <summary>
	/// Floor n's line is at -7 + n, so floor 1 is at -6 and floor 4 at -3. FloorY(2) is -5 + 0.4 =
	/// -4.6.
	/// </summary>
	static float FloorLine(int floorLayer) { return -7f + floorLayer; }
	#endregion

	#region Scene 0: the map, and what persists from it
	/// <summary>
	/// Set when the HUD is built and then kept, so later map builds still hand it to the remote
	/// settings.
	/// </summary>
	static ECON_FreeStar_Manager freeStarManager;

	static void BuildMap()
	{
		GameObject camera = Obj("Main Camera", null, 0, 0, -50);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = 7;

		// The HUD is built only while PERSISTENCE.instance is null, so it is not built again once
		// that instance is set.
		if (PERSISTENCE.instance == null) BuildPersistentHud();

		GameObject map = Obj("Map", null, 0, 0, 0);
		// The listener looks up UI_Map at click time, so adding the component after the listener
		// is fine.
		UIButton("MapButton_House", map.transform, null).onClick.AddListener(() => map.GetComponent<UI_Map>().LoadScene(1));
		map.AddComponent<UI_Map>();

		Animator xmas = PromoButton<ButtonHandler_YPXmas>("Promo_Xmas", map.transform);
		Animator halloween = PromoButton<ButtonHandler_YPHalloween>("Promo_Halloween", map.transform);
		Animator hotel = PromoButton<ButtonHandler_YPHotel>("Promo_Hotel", map.transform);
		Animator village = PromoButton<ButtonHandler_YPVillage>("Promo_Village", map.transform);
		// The animator returned for Promo_More is not kept.
		PromoButton<ButtonHandler>("Promo_More", map.transform);
		village.gameObject.AddComponent<consoleWrite>().localAnimator = village;

		YP_RemoteSettings_Controller remote = Obj("RemoteSettings", null, 0, 0, 0).AddComponent<YP_RemoteSettings_Controller>();
		remote.xmasbuttonAnimator = xmas;
		remote.halloweenbuttonAnimator = halloween;
		remote.hotelbuttonAnimator = hotel;
		remote.myFreeStarManager = freeStarManager;
		Obj("Version", null, 0, 0, 0).AddComponent<YP_VersionNumber>();
	}

	static Animator PromoButton<T>(string name, Transform parent) where T : MonoBehaviour
	{
		Button button = UIButton(name, parent, null);
		T handler = button.gameObject.AddComponent<T>();
		// SendMessage calls ButtonPressed by name on the handler's object. Renaming that method on
		// a handler breaks the button without a compile error.
		button.onClick.AddListener(() => Engine.SendMessage(handler.gameObject, "ButtonPressed"));
		return button.gameObject.AddComponent<Animator>();
	}

	static void BuildPersistentHud()
	{
		// The FSM and the camera controller are made with the HUD, under the same condition.
		Obj("FSM", null, 0, 0, 0).AddComponent<FSM>();
		Obj("CameraController", null, 0, 0, 0).AddComponent<Camera_Controller>();

		GameObject persistence = Obj("PERSISTENCE", null, 0, 0, 0);
		PERSISTENCE keeper = persistence.AddComponent<PERSISTENCE>();
		// Everything built below is a child of PERSISTENCE.
		Transform hud = persistence.transform;

		// The TV's full-screen panel: screen 1 plays the ad, screen 2 hands out the star.
		GameObject panel = Obj("TV_FullScreenPanel", hud, 0, 0, 0);
		GameObject screen01 = Obj("Screen01", panel.transform, 0, 0, 0);
		GameObject screen02 = Obj("Screen02", panel.transform, 0, 0, 0);
		Button playAd = UIButton("PlayAdButton", screen01.transform, null);
		UIButton("CloseTVButton", panel.transform, () => panel.SetActive(false));
		GameObject loadingCurtain = Obj("LoadingCurtain", hud, 0, 0, 0);
		// The curtain starts hidden.
		loadingCurtain.SetActive(false);

		// Star meter: eight meter stars (five used), the big star flying in, the present to earn.
		GameObject meter = Obj("StarMeter", hud, -8, 6, 0);
		UI_Star_Meter starMeter = meter.AddComponent<UI_Star_Meter>();
		// Only five of the eight star objects make up the meter.
		starMeter.meterSize = 5;
		starMeter.canvasTransform = hud;
		starMeter.myAudioSource = meter.AddComponent<AudioSource>();
		starMeter.myAnimator = meter.AddComponent<Animator>();
		// Event timings: at 1 s of "play" the reward meter shows and at 2 s the star meter resets;
		// at 1 s of "moveDown" free stars are reactivated.
		starMeter.myAnimator.AddEvent("play", 1f, "ShowRewardMeter");
		starMeter.myAnimator.AddEvent("play", 2f, "ResetStarMeter");
		starMeter.myAnimator.AddEvent("moveDown", 1f, "ReactivateFreeStarsFromAnimator");
		GameObject[] meterStars = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			// The names run MeterStar_01 to MeterStar_08, at x 0..7. DollsHouse finds the stars by
			// these names under StarMeter.
			meterStars[i] = Obj("MeterStar_0" + (i + 1), meter.transform, i, 0, 0);
			meterStars[i].AddComponent<Image>();
			meterStars[i].SetActive(false);
		}
		starMeter.Star01 = meterStars[0]; starMeter.Star02 = meterStars[1]; starMeter.Star03 = meterStars[2]; starMeter.Star04 = meterStars[3];
		starMeter.Star05 = meterStars[4]; starMeter.Star06 = meterStars[5]; starMeter.Star07 = meterStars[6]; starMeter.Star08 = meterStars[7];
		// BigStar sits at (8, -6) and the present at x 9, just past the eighth star at x 7.
		starMeter.BigStar = Obj("BigStar", meter.transform, 8, -6, 0);
		starMeter.BigStar.SetActive(false);
		starMeter.TVStar = UIButton("TVStar", screen02.transform, () => starMeter.AddStarToMeterFromTV()).gameObject;
		starMeter.Screen01 = screen01;
		starMeter.Screen02 = screen02;
		starMeter.TV_FullScreenPanel = panel;
		starMeter.Present = Obj("Present", meter.transform, 9, 0, 0);
		// The present starts green.
		starMeter.Present.AddComponent<Image>().sprite = Art("GreenPresent");
		starMeter.RedPresent = Art("RedPresent");
		starMeter.BluePresent = Art("BluePresent");
		starMeter.GreenPresent = Art("GreenPresent");
		GameObject flyingStar = Prefab("InGameStar");
		flyingStar.AddComponent<Image>();
		starMeter.inGameStar = flyingStar;

		// Reward meter: its count and the button that calls the delivery.
		GameObject reward = Obj("RewardMeter", hud, 8, 6, 0);
		UI_Reward_Meter rewardMeter = reward.AddComponent<UI_Reward_Meter>();
		rewardMeter.LoadingPanel = loadingCurtain;
		rewardMeter.TVFullScreenPanel = panel;
		rewardMeter.myAnimator = reward.AddComponent<Animator>();
		rewardMeter.myRewardMeterAnimator = rewardMeter.myAnimator;
		rewardMeter.RewardMeterText = Obj("RewardMeterText", reward.transform, 0, 0, 0).AddComponent<Text>();
		rewardMeter.myButton = UIButton("RewardMeterButton", reward.transform, () => rewardMeter.TriggerRewardDelivery());
		// The reward button starts disabled.
		rewardMeter.myButton.interactable = false;
		starMeter.RewardMeter = rewardMeter;

		UI_TV tv = panel.AddComponent<UI_TV>();
		tv.rewardMeter = rewardMeter;
		// Hidden only after everything is wired. Screen01 stays active and Screen02 is hidden, so
		// the panel opens on the ad screen.
		panel.SetActive(false);
		screen02.SetActive(false);

		keeper.Screen01 = screen01;
		keeper.Screen02 = screen02;
		keeper.FullScreenPanel = panel;
		keeper.myStarMeter = starMeter;
		keeper.myRewardMeter = rewardMeter;
		keeper.PlayAdButton = playAd;
		keeper.LoadingCurtain = loadingCurtain;

		// Free stars: seven, hidden until the manager shows them; each level has its own spots.
		GameObject manager = Obj("FreeStarManager", null, 0, 0, 0);
		ECON_FreeStar_Manager freeStars = manager.AddComponent<ECON_FreeStar_Manager>();
		// Kept in the static for later map builds.
		freeStarManager = freeStars;
		starMeter.freeStarManager = freeStars;
		ECON_StarGameObject[] stars = new ECON_StarGameObject[7];
		for (int i = 0; i < 7; i++)
		{
			GameObject star = Tappable("Star_0" + (i + 1), manager.transform, 0, 0, 1, 1, t => t.triggerStarCollection = true);
			// Zero scale and a disabled renderer keep the star unseen until the manager shows it.
			star.transform.localScale = Vector3.zero;
			ECON_StarGameObject freeStar = star.AddComponent<ECON_StarGameObject>();
			freeStar.myFreeStarManager = freeStars;
			freeStar.mySE = star.AddComponent<AudioSource>();
			freeStar.myPE = Particles(star);
			freeStar.myCollider = star.GetComponent<BoxCollider2D>();
			Renderer(star, "FreeStar").enabled = false;
			// Spots are 6 apart. Star 1 is at (4, 3) on the first floor and (6, 4) on the second;
			// star 7 is at (40, 3) and (42, 4).
			freeStar.FirstFloorPosition = new Vector3(4 + 6 * i, 3, -30);
			freeStar.SecondFloorPosition = new Vector3(6 + 6 * i, 4, -30);
			stars[i] = freeStar;
		}
		freeStars.Star01 = stars[0]; freeStars.Star02 = stars[1]; freeStars.Star03 = stars[2]; freeStars.Star04 = stars[3];
		freeStars.Star05 = stars[4]; freeStars.Star06 = stars[5]; freeStars.Star07 = stars[6];

		// Runs last, once the meters and the panel exist.
		RewardsHud(hud);
	}
	#endregion

	#region The house: what persists across the two levels
	// PERSIST_PROPS of the house (its instance is set only once the house wakes up).
	public static PERSIST_PROPS House;

	static void BuildHouse()
	{
		// This reads PERSISTENCE.instance and, below, Camera_Controller.instance, so the HUD from
		// scene 0 must exist first.
		GameObject propsRoot = Obj("PROPS", null, 0, 0, 0);
		House = propsRoot.AddComponent<PERSIST_PROPS>();
		PERSISTENCE.instance.PropsParent = propsRoot.transform;

		// The character drawer sits below the room; it is kept with the camera controller.
		GameObject drawer = Obj("CharacterDrawer", Camera_Controller.instance.transform, 10, -9.5f, 5);
		drawer.tag = "CharacterDrawer";
		Box(drawer, 40, 4.6f);
		drawer.AddComponent<UI_CharacterDrawer>();
		UI_CharacterDrawer_Slot[] slots = new UI_CharacterDrawer_Slot[5];
		for (int i = 0; i < 5; i++)
		{
			// Slots sit at x -6, -3, 0, 3, 6 in the drawer; their dolls' spots are at x 4, 7, 10,
			// 13, 16.
			GameObject slot = Obj("Slot_0" + (i + 1), drawer.transform, -6 + 3 * i, 0, 0);
			UI_CharacterDrawer_Slot s = slot.AddComponent<UI_CharacterDrawer_Slot>();
			s.slotID = i + 1;
			s.dollPosition = new Vector3(4 + 3 * i, -9.5f, -10);
			s.closedBoxSpriteRenderer = Renderer(slot, null);
			s.tab01Sprite = s.tab02Sprite = s.tab03Sprite = s.tab04Sprite = s.tab05Sprite = s.tab06Sprite = s.tab07Sprite = Art("LockedBox");
			// Tabs 3 to 7 are locked on every slot. Tab 2 is locked only on slots 2 to 5, which
			// leaves slot 1 open there for doll 6.
			s.isLockedOnTab03 = s.isLockedOnTab04 = s.isLockedOnTab05 = s.isLockedOnTab06 = s.isLockedOnTab07 = true;
			s.isLockedOnTab02 = i > 0;
			slots[i] = s;
		}
		// Only tabs 1 and 2 get objects, and tab 1 starts active.
		UI_CharacterDrawer_Tab tab1 = DrawerTab(1, drawer.transform, slots);
		DrawerTab(2, drawer.transform, slots);
		tab1.isActiveTab = true;

		// A slot on a locked tab still names a doll: one that never wakes.
		GameObject lockedDoll = Obj("LockedDoll", drawer.transform, 0, 0, 0);
		lockedDoll.SetActive(false);
		Doll_Controller locked = lockedDoll.AddComponent<Doll_Controller>();
		// Every slot points to the locked doll on every tab. The real dolls below overwrite only
		// their own entries.
		foreach (UI_CharacterDrawer_Slot s in slots)
			s.tab01Doll = s.tab02Doll = s.tab03Doll = s.tab04Doll = s.tab05Doll = s.tab06Doll = s.tab07Doll = locked;

		Doll_Controller.species[] kinds = { Doll_Controller.species.adult, Doll_Controller.species.kitten, Doll_Controller.species.BunnyAdult,
			Doll_Controller.species.BunnyChild, Doll_Controller.species.adult, Doll_Controller.species.kitten };
		// Dolls 1 to 4 start on level 1 and dolls 5 to 6 on level 2, at x 22..32 and y -4.0
		// (FloorY(2) -4.6 + 0.6). Their foot at -1 then stands on floor 2's line at -5.
		for (int id = 1; id <= 6; id++)
		{
			int level = id <= 4 ? 1 : 2;
			Doll_Controller doll = Doll(id, kinds[id - 1], level, 20 + 2 * id, FloorY(2) + 0.6f);
			// Doll 6 takes slot 1 on tab 2, the one slot open there. myCDSlotActive is false only
			// for this doll.
			UI_CharacterDrawer_Slot slot = id <= 5 ? slots[id - 1] : slots[0];
			doll.myCDSlot = slot;
			doll.myCDTab = id <= 5 ? 1 : 2;
			doll.myCDSlotActive = id <= 5;
			if (id <= 5) slot.tab01Doll = doll; else slot.tab02Doll = doll;
		}

		PropsHouse();
		DollsHouse();
		DressHouse();
		RoomsHouse();
		RewardsHouse();
		XmasHouse();
	}

	static UI_CharacterDrawer_Tab DrawerTab(int number, Transform drawer, UI_CharacterDrawer_Slot[] slots)
	{
		// Tab 1 sits at y 0.5 and tab 2 at y -0.5. slots needs at least five entries.
		GameObject go = Tappable("Tab_0" + number, drawer, -10, 1.5f - number, 1.5f, 0.8f, t => t.triggerTab = true);
		UI_CharacterDrawer_Tab tab = go.AddComponent<UI_CharacterDrawer_Tab>();
		tab.tabNumber = number;
		tab.Slot01 = slots[0]; tab.Slot02 = slots[1]; tab.Slot03 = slots[2]; tab.Slot04 = slots[3]; tab.Slot05 = slots[4];
		return tab;
	}

	// A doll as the scripts read it: root (Doll_Controller, PERSIST_Doll_0N, sorting group, the
	// collider that is touched), a rig with body, two arms with sleeves, head (eyes, face, mouth) and foot.
	static Doll_Controller Doll(int id, Doll_Controller.species kind, int level, float x, float y)
	{
		// The doll has no parent; z -12 is the same depth as a floor 2 prop.
		GameObject root = Obj("Doll_0" + id, null, x, y, -12);
		root.tag = "Doll";
		root.layer = 12;
		Box(root, 1, 1.6f, 0, 0.2f);
		root.AddComponent<Rigidbody2D>().isKinematic = true;
		// Every doll starts on the Floor02 sorting layer, whichever level it is on.
		root.AddComponent<SortingGroup>().sortingLayerName = "Floor02";
		Doll_Controller doll = root.AddComponent<Doll_Controller>();
		doll.thisDoll = kind;
		doll.dollID = id;
		doll.currentLevel = level;
		doll.floorOffset = 1f;
		// Only ids 1 to 6 get a PERSIST_Doll component.
		switch (id)
		{
			case 1: root.AddComponent<PERSIST_Doll_01>().MyDoll = doll; break;
			case 2: root.AddComponent<PERSIST_Doll_02>().MyDoll = doll; break;
			case 3: root.AddComponent<PERSIST_Doll_03>().MyDoll = doll; break;
			case 4: root.AddComponent<PERSIST_Doll_04>().MyDoll = doll; break;
			case 5: root.AddComponent<PERSIST_Doll_05>().MyDoll = doll; break;
			case 6: root.AddComponent<PERSIST_Doll_06>().MyDoll = doll; break;
		}

		GameObject rig = Obj("Rig", root.transform, 0, 0, 0.1f);
		SortingGroup rigGroup = rig.AddComponent<SortingGroup>();

		GameObject bodyGo = Obj("Body", rig.transform, 0, 0, 0);
		bodyGo.tag = "DollBody";
		Box(bodyGo, 0.8f, 1);
		Doll_Body body = bodyGo.AddComponent<Doll_Body>();
		body.mySpriteRenderer = Renderer(bodyGo, "BodyFurStanding");
		body.myParticleSystem = Particles(bodyGo);
		body.myAudioSource = bodyGo.AddComponent<AudioSource>();
		body.bodyFurStanding = Art("BodyFurStanding");
		body.bodyFurSitting = Art("BodyFurSitting");
		for (int i = 0; i < 4; i++)
		{
			body.OutfitListForStandingOutfit.Add(Art("Outfit" + i + "_Standing"));
			body.OutfitListForSittingOutfit.Add(Art("Outfit" + i + "_Sitting"));
		}
		// Outfits cycle over the four: dolls 1 and 5 wear 0, doll 6 wears 1.
		body.currentOutfitIndex = (id - 1) % 4;
		body.isWearingCostume = true;

		// Both arms share the rig's sorting group and wear the body's outfit.
		body.myLeftArm = Arm("LeftArm", rig.transform, Doll_Arm.side.left, rigGroup, body.currentOutfitIndex);
		body.myRightArm = Arm("RightArm", rig.transform, Doll_Arm.side.right, rigGroup, body.currentOutfitIndex);

		GameObject headGo = Obj("Head", rig.transform, 0, 0.8f, 0);
		headGo.tag = "DollHead";
		Box(headGo, 0.8f, 0.6f);
		Doll_Head head = headGo.AddComponent<Doll_Head>();
		head.mySpriteRenderer = Renderer(headGo, "HeadWithEars");
		head.headWithEars = Art("HeadWithEars");
		head.headForHat = Art("HeadForHat");
		head.closedEyeSprite = Art("ClosedEye");
		head.leftEye = Renderer(Obj("LeftEye", headGo.transform, -0.2f, 0, 0), "OpenEye");
		head.rightEye = Renderer(Obj("RightEye", headGo.transform, 0.2f, 0, 0), "OpenEye");
		head.myAnimator = headGo.AddComponent<Animator>();
		head.shampooPE = Particles(Obj("ShampooPE", headGo.transform, 0, 0.3f, 0));
		body.myHead = headGo;

		GameObject faceGo = Obj("Face", headGo.transform, 0, -0.1f, 0);
		faceGo.tag = "DollFace";
		Box(faceGo, 0.5f, 0.3f);
		faceGo.AddComponent<Doll_Face>();

		GameObject mouthGo = Obj("Mouth", headGo.transform, 0, -0.25f, 0);
		Doll_Mouth mouth = mouthGo.AddComponent<Doll_Mouth>();
		mouth.myCollider = Box(mouthGo, 0.3f, 0.15f);
		mouth.myParticleSystem = Particles(mouthGo);
		mouth.myAudioSource = mouthGo.AddComponent<AudioSource>();

		// The foot 1 below the root matches floorOffset 1.
		GameObject foot = Obj("Foot", rig.transform, 0, -1, 0);
		foot.AddComponent<Doll_Foot>();
		Box(foot, 0.4f, 0.1f);
		return doll;
	}

	static GameObject Arm(string name, Transform rig, Doll_Arm.side side, SortingGroup rigGroup, int outfit)
	{
		GameObject go = Obj(name, rig, side == Doll_Arm.side.left ? -0.6f : 0.6f, 0, 0);
		go.tag = "DollArm";
		go.layer = 15;
		Box(go, 0.4f, 0.8f);
		Doll_Arm arm = go.AddComponent<Doll_Arm>();
		arm.thisArm = side;
		arm.mySortingGroup = rigGroup;
		arm.mySpriteRenderer = Renderer(go, "StraightArmFur");
		arm.straightArmFur = Art("StraightArmFur");
		arm.bentArmFur = Art("BentArmFur");
		arm.currentOutfitIndex = outfit;
		GameObject sleeveGo = Obj("Sleeve", go.transform, 0, 0, 0);
		Doll_Sleeve sleeve = sleeveGo.AddComponent<Doll_Sleeve>();
		sleeve.myArm = arm;
		sleeve.mySpriteRenderer = Renderer(sleeveGo, null);
		for (int i = 0; i < 4; i++)
		{
			sleeve.OutfitListForStraightArm.Add(Art("Outfit" + i + "_StraightSleeve"));
			sleeve.OutfitListForBentArm.Add(Art("Outfit" + i + "_BentSleeve"));
		}
		arm.mySleeve = sleeve;
		return go;
	}
	#endregion

	#region Scenes 1 and 2: the two floors of the house
	static void BuildLevel(int level)
	{
		// The house is built only while PERSIST_PROPS.instance is null.
		if (PERSIST_PROPS.instance == null) BuildHouse();

		// The camera, its screen edges (a dragged prop pans the camera there) and its collider.
		GameObject camera = Obj("Main Camera", null, 10, 0, -50);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = 7;
		// Local z 70 puts the edges and the view collider at world z 20. The view is 24 by 14,
		// where 14 is twice orthographicSize 7; the edges sit at x ±12, its sides.
		GameObject left = Obj("LeftEdge", camera.transform, -12, 0, 70);
		left.tag = "LeftEdge";
		Box(left, 1, 14);
		GameObject right = Obj("RightEdge", camera.transform, 12, 0, 70);
		right.tag = "RightEdge";
		Box(right, 1, 14);
		GameObject view = Obj("CameraCollider", camera.transform, 0, 0, 70);
		view.AddComponent<CameraCollider>().myBoxCollider = Box(view, 24, 14);

		Input_Controller input = Obj("InputController", null, 0, 0, 0).AddComponent<Input_Controller>();
		// Input bounds are x -15..75 and y -6.5..6.5.
		input.xScreenMin = -15;
		input.xScreenMax = 75;
		input.yScreenMin = -6.5f;
		input.yScreenMax = 6.5f;
		input.LeftEdgeBoundary4x3 = 0;
		input.RightEdgeBoundary4x3 = 60;

		// Touching the background pans the camera.
		GameObject background = Obj("Background", null, 30, 0, 10);
		background.layer = 21;
		// The box is 120 by 40 around x 30, so it covers x -30..90 and y -20..20.
		Box(background, 120, 40);

		// Floor strips, front (1, lowest) to back (4); props and dolls land on their lines. Floor 1 and a
		// strip for dolls only below it reach the feet of what is dragged to the room's bottom edge.
		for (int floor = 1; floor <= 4; floor++)
		{
			GameObject strip = Obj("Floor_0" + floor, null, 30, FloorLine(floor), 0);
			strip.layer = 10;
			// Floor 1's box spans y -7.2..-5.6 (line -6, offset -0.4, height 1.6). The other
			// floors are 0.8 high, centred on their lines.
			if (floor == 1) Box(strip, 120, 1.6f, 0, -0.4f); else Box(strip, 120, 0.8f);
			strip.AddComponent<ENV_FloorCollider>().floorColliderLevel = floor;
		}
		GameObject dollsOnly = Obj("Floor_01_DollsOnly", null, 30, FloorLine(1), 0);
		dollsOnly.layer = 10;
		// This strip spans y -7.8..-7.2, right below floor 1's box, and collides only with dolls.
		Box(dollsOnly, 120, 0.6f, 0, -1.5f);
		dollsOnly.AddComponent<ENV_FloorCollider>().collidesWith = ENV_FloorCollider.FloorCollidesWith.Doll;

		// The staircase: three steps (floor levels 54..56) that carry a doll to the other level,
		// and the button that changes level behind the loading curtain.
		float stairsX = level == 1 ? 52 : 60;
		for (int step = 0; step < 3; step++)
		{
			// Each step lies 1 to the right and 0.6 lower. On level 1 the steps are at y -0.44,
			// -1.04, -1.64 from x 52; on level 2 at -2.34, -2.94, -3.54 from x 60. Levels 54..56
			// are the steps' own, not FloorLine rows.
			GameObject stair = Obj("Stair_" + (54 + step), null, stairsX + step, (level == 1 ? 0.56f : -1.34f) - step * 0.6f - 1, 0);
			stair.layer = 10;
			stair.tag = "Staircase";
			Box(stair, 1, 0.5f);
			stair.AddComponent<ENV_FloorCollider>().floorColliderLevel = 54 + step;
		}
		GameObject stairsButton = Tappable("StaircaseButton", null, stairsX + 1, 3, 1, 1, t => t.triggerStaircaseButton = true);
		UI_SceneChange sceneChange = stairsButton.AddComponent<UI_SceneChange>();
		// Each level's staircase leads to the other level.
		sceneChange.SceneIndex = level == 1 ? 2 : 1;
		sceneChange.myAudioSource = stairsButton.AddComponent<AudioSource>();

		Button mapButton = UIButton("MapButton", null, null);
		UI_Button_Map toMap = mapButton.gameObject.AddComponent<UI_Button_Map>();
		mapButton.onClick.AddListener(() => toMap.LoadMap());

		// The drawer button opens or closes the drawer and rides up with it, then back down.
		Button drawerButton = UIButton("DrawerButton", null, () => Camera_Controller.instance.OpenCloseCharacterDrawer());
		UI_Button_CharacterDrawer ride = drawerButton.gameObject.AddComponent<UI_Button_CharacterDrawer>();
		ride.moveUpBy = 5.2f;
		// Runs after the open/close listener that UIButton added. The sign flips after each move,
		// so clicks alternate up 5.2 and down 5.2.
		drawerButton.onClick.AddListener(() => { ride.MoveButtonUp(); ride.moveUpBy = -ride.moveUpBy; });

		// The level's contents come after its frame (camera, input, floors, stairs) exists.
		PropsLevel(level);
		DollsLevel(level);
		RoomsLevel(level);
		RewardsLevel(level);
		XmasLevel(level);
	}
	#endregion
}
