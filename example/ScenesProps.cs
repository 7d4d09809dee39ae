// Props: props to drag, hand to a paw, stack, put away, throw away and take from their
// dispensers. Level 1 (x 0..18): the props, a shelf, a cupboard with a hidden shelf, the bin and the
// kitchen roll holder; level 2 (x 0..18): the toilet, its paper and two toilet roll holders.
using UnityEngine;

public static partial class Scenes
{
	static partial void PropsHouse()
	{
		// Drag and drop, and a doll's paw.
		HouseProp("Teddy", 1, FloorY(2), 1);
		HouseProp("Ball", 2.5f, FloorY(2), 1);
		HouseProp("Book", 4, FloorY(2), 1);

		// Stacking: the cup sits on the saucer.
		Stackable(HouseProp("Cup", 5.5f, FloorY(2), 1), false, true).myStackOffset = new Vector3(0, 0.3f, -0.5f);
		// The cup stacks on others but takes nothing on top; the saucer does the reverse.
		Stackable(HouseProp("Saucer", 7, FloorY(2), 1), true, false).otherPropStackOffset = new Vector3(0, 0.5f, 0);

		// Containers: a toy box with ten slots (its mask turns on when full) and eleven toys,
		// a plate with three food slots and four cakes, a shopping bag that spills when its handle is tapped.
		Prop_Controller box = HouseProp("ToyBox", 9, FloorY(2), 1, "Container");
		GameObject mask = Obj("PropMask", box.transform, 0, 0.3f, 0.5f);
		mask.tag = "PropMask";
		Prop_Container container = box.gameObject.AddComponent<Prop_Container>();
		container.myPropMask = Box(mask, 1, 0.4f);
		// The mask starts off.
		container.myPropMask.enabled = false;
		// Toy_01 to Toy_11 stand on floor 1, 1.1 apart, from x 0.6 to 11.6.
		for (int i = 1; i <= 11; i++) HouseProp("Toy_" + i.ToString("00"), -0.5f + 1.1f * i, FloorY(1), 1, "Untagged", 1);

		Prop_Controller plate = HouseProp("Plate", 1, FloorY(3), 1, "Plate", 3);
		plate.gameObject.AddComponent<XMAS_Plate>();
		Prop_Plate dish = plate.gameObject.AddComponent<Prop_Plate>();
		dish.mySpriteRenderer = plate.mySpriteRenderer;
		dish.plateIsClean = true;
		dish.CleanPlate = Art("CleanPlate");
		dish.DirtyPlate = Art("DirtyPlate");
		// Cakes stand at x 2.5, 4, 5.5, 7 on floor 3, beside the plate at x 1.
		for (int i = 1; i <= 4; i++) Food(HouseProp("Cake_0" + i, 1 + 1.5f * i, FloorY(3), 1, "Food", 3));

		Prop_ShoppingBag bag = HouseProp("ShoppingBag", 11.5f, FloorY(2), 1).gameObject.AddComponent<Prop_ShoppingBag>();
		// The bag's items are prefab props in no scene; itemCount matches the two set here.
		bag.item01 = PrefabProp("Soap").gameObject;
		bag.item02 = PrefabProp("Comb").gameObject;
		bag.itemCount = 2;
		// The handle is a child of the bag and moves with it.
		Tappable("Handle", bag.transform, 0, 0.35f, 0.8f, 0.3f, t => t.triggerOpenBag = true);

		// Dispensers: a candy in its jar (a clone stays behind), a present in a stocking, the kitchen
		// roll holder (a singleton of its own) with its first sheet and a new roll; their sprites show once taken.
		Prop_Controller candy = HouseProp("Candy", 13, FloorY(2), 1);
		candy.isCandy = true;
		candy.mySpriteRenderer.enabled = false;
		Prop_Candy sweet = candy.gameObject.AddComponent<Prop_Candy>();
		// The box collider stays on the root, and the circle is added alongside it.
		sweet.outOfUnitCollider = candy.GetComponent<BoxCollider2D>();
		sweet.inUnitCollider = candy.gameObject.AddComponent<CircleCollider2D>();

		Prop_Controller present = HouseProp("StockingPresent", 14.5f, 1.5f, 1);
		// The present's y 1.5 lies on no floor line.
		present.isInStocking = true;
		present.mySpriteRenderer.enabled = false;
		present.gameObject.AddComponent<XMAS_Stocking>();

		GameObject holderGo = Obj("KitchenRollHolder", null, 16, 1, -5);
		ENV_KitchenRollHolder holder = holderGo.AddComponent<ENV_KitchenRollHolder>();
		CircleCollider2D ring = holderGo.AddComponent<CircleCollider2D>();
		ring.radius = 0.4f;
		ring.offset = new Vector2(0, 0.6f);
		holder.myCollider = ring;
		holder.holderIsOnLevel = 1;
		// The holder starts with two sheets.
		holder.sheetsRemaining = 2;
		holder.mySpriteRenderer = Renderer(holderGo, "KitchenRollFull");
		holder.fullRoll = Art("KitchenRollFull");
		holder.emptyRoll = Art("KitchenRollEmpty");
		// The holder keeps a prefab sheet, while the sheet in the scene waits at the holder's own
		// spot (16, 1).
		holder.mySheetOfKitchenPaper = KitchenSheet(PrefabProp("KitchenPaper"));
		KitchenSheet(HouseProp("KitchenPaper", 16, 1, 1));
		HouseProp("KitchenRoll", 16.5f, FloorY(3), 1, "KitchenRoll", 3).gameObject.AddComponent<Prop_KitchenPaper_Roll>();

		// Level 2: a sheet of toilet paper on its roll (a clone stays behind) and two toilet rolls.
		Prop_Controller paper = HouseProp("ToiletPaper", 6, 0.5f, 2, "ToiletPaper");
		// The paper sits at y 0.5, the height of the toilet roll holders.
		paper.isToiletPaper = true;
		paper.mySpriteRenderer.enabled = false;
		paper.gameObject.AddComponent<Prop_ToiletPaper>();
		// The rolls stand at x 14 and 16 on floor 2 of level 2.
		for (int i = 1; i <= 2; i++) HouseProp("ToiletRoll_0" + i, 12 + 2 * i, FloorY(2), 2, "ToiletRoll").gameObject.AddComponent<Prop_Toiletry>();
	}

	// A stackable collider two levels below the prop's root (root -> Top -> Stack).
	static Prop_Stackable Stackable(Prop_Controller prop, bool canBeStackedOn, bool canStackOnOtherProps)
	{
		// Top sits 0.1 deeper than the root, and Stack sits at Top's origin.
		GameObject go = Obj("Stack", Obj("Top", prop.transform, 0, 0, 0.1f).transform, 0, 0, 0);
		Box(go, 0.8f, 1);
		Prop_Stackable stackable = go.AddComponent<Prop_Stackable>();
		stackable.canBeStackedOn = canBeStackedOn;
		stackable.canStackOnOtherProps = canStackOnOtherProps;
		stackable.myPropController = prop;
		return stackable;
	}

	// A sheet of kitchen paper waits at the holder, unseen until pulled.
	static Prop_KitchenPaper_Sheet KitchenSheet(Prop_Controller sheet)
	{
		sheet.isKitchenPaper = true;
		sheet.mySpriteRenderer.enabled = false;
		return sheet.gameObject.AddComponent<Prop_KitchenPaper_Sheet>();
	}

	static partial void PropsLevel(int level)
	{
		if (level == 2)
		{
			// The toilet flushes toilet paper; toilet rolls refill an empty holder.
			GameObject toilet = Obj("Toilet", null, 3, -1.5f, 0);
			toilet.tag = "Toilet";
			Box(toilet, 1.2f, 0.6f);
			toilet.AddComponent<AudioSource>();
			Particles(toilet);
			ToiletRollHolder("ToiletRollHolder_Empty", 9, true);
			ToiletRollHolder("ToiletRollHolder_Full", 12, false);
			return;
		}

		// A shelf and, in the cupboard, a hidden shelf behind a door (in front of the props) that opens aside.
		Shelf("Shelf", 3, 0, 2.5f, 0);
		// The shelf has floor level 0 and the hidden shelf -2.
		Shelf("HiddenShelf", 8, 0, 2, -2);
		GameObject door = Tappable("CupboardDoor", null, 8, 0, 2.4f, 1.6f, t => t.triggerDoor = true);
		// Set in world space: z -20 puts the door in front of the props, whose z runs from -11 to
		// -14.
		door.transform.position = new Vector3(8, 0, -20);
		door.tag = "CupboardDoor";
		ENV_Door cupboard = door.AddComponent<ENV_Door>();
		cupboard.DoorColliderClosed = door.GetComponent<BoxCollider2D>();
		// The opened collider is a narrow strip at x +1.4 and starts disabled.
		cupboard.DoorColliderOpened = Box(door, 0.4f, 1.6f, 1.4f, 0);
		cupboard.DoorColliderOpened.enabled = false;
		cupboard.mySpriteRenderer = Renderer(door, "CupboardClosed");
		cupboard.closedDoor = Art("CupboardClosed");
		cupboard.openDoor = Art("CupboardOpen");
		cupboard.myAudioSource = door.AddComponent<AudioSource>();

		// The bin: its lid (in front of the props) is tapped; the opening takes a prop when the lid is open.
		GameObject bin = Tappable("Bin", null, 12, -1.5f, 1, 0.5f, t => t.triggerBin = true);
		// z -20 puts the lid in front of the props, like the cupboard door.
		bin.transform.position = new Vector3(12, -1.5f, -20);
		ENV_Bin lid = bin.AddComponent<ENV_Bin>();
		lid.mySpriteRenderer = Renderer(bin, "BinClosed");
		lid.closedLid = Art("BinClosed");
		lid.openLid = Art("BinOpen");
		lid.myAudioSource = bin.AddComponent<AudioSource>();
		// Local z 10 puts the opening at world z -10, behind the lid.
		GameObject opening = Obj("Opening", bin.transform, 0, 0, 10);
		opening.tag = "Bin";
		lid.triggerCollider = opening.AddComponent<CircleCollider2D>();
		lid.triggerCollider.radius = 0.3f;
		lid.triggerCollider.enabled = false;
		opening.AddComponent<AudioSource>();
		Particles(opening);
	}

	static void Shelf(string name, float x, float y, float width, int level)
	{
		GameObject shelf = Obj(name, null, x, y, 0);
		shelf.layer = 9;
		Box(shelf, width, 1);
		shelf.AddComponent<ENV_FloorCollider>().floorColliderLevel = level;
	}

	static void ToiletRollHolder(string name, float x, bool empty)
	{
		GameObject go = Obj(name, null, x, 0.5f, -5);
		ENV_ToiletRollHolder holder = go.AddComponent<ENV_ToiletRollHolder>();
		holder.myCollider = Box(go, 0.8f, 0.8f);
		holder.empty = empty;
		holder.emptyRoll = Art("ToiletRollEmpty");
		holder.fullRoll = Art("ToiletRollFull");
		holder.mySpriteRenderer = Renderer(go, empty ? "ToiletRollEmpty" : "ToiletRollFull");
	}
}
