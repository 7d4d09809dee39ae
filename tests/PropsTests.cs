/*
 * Checks what dragged props do: where they land and on which sorting layer, and how a doll's paw,
 * a saucer, containers, the plate, bin, toilet and dispensers take or give them back. Each test
 * prefixes its script with House and drags props to named targets or to x,y world points. It then
 * waits for them to settle before asserting. Two helpers compare a landed prop's height, sorting
 * layer and kinematic body, or any object's position, to two decimal places.
 */
using UnityEngine;
using Xunit;

public class PropsTests
{
	/// <summary>
	/// Opens the house from the map and gives it a second to load.
	/// </summary>
	const string House = "click MapButton_House\nwait 1\n";

	static void AssertLanded(Prop_Controller prop, float y, string sortingLayer)
	{
		// A precision of 2 rounds both values to two decimals, so small physics offsets still
		// pass.
		Assert.Equal(y, prop.transform.position.y, 2);
		Assert.Equal(sortingLayer, prop.mySortingGroup.sortingLayerName);
		Assert.True(prop.myRigidbody2D.isKinematic);
	}

	static void AssertAt(float x, float y, string name)
	{
		Vector3 position = Session.Find(name).transform.position;
		Assert.Equal(x, position.x, 2);
		Assert.Equal(y, position.y, 2);
	}

	[Fact]
	public void ADroppedPropLandsOnTheFloorOrShelfUnderIt()
	{
		// Dropped at y -3.6, Teddy is still above -3.59 after 0.06 s. It falls there rather than
		// snapping into place.
		Session.Start(House + "drag Teddy 2,-3.6\nwait 0.06");
		Prop_Controller teddy = Session.Get<Prop_Controller>("Teddy");
		Assert.True(teddy.transform.position.y > -3.59f);
		Session.Continue("wait 1");
		AssertLanded(teddy, -3.6f, "Floor03");
		// The landed prop's sorting order is taken from FSM.propCount.
		Assert.Equal(FSM.propCount, teddy.mySortingGroup.sortingOrder);
		Session.Continue("drag Teddy 25,-9\nwait 1");
		// Dropped at y -9, below the floor, Teddy settles at -5.6 on Floor01, the floor at x 25.
		AssertLanded(teddy, -5.6f, "Floor01");

		Session.Continue("drag Teddy Shelf\nwait 1");
		AssertLanded(teddy, 0.4f, "Shelves");
		// While the cupboard door is shut, Teddy drops past the hidden shelf to Floor04 at -2.6.
		// Once the door is tapped, the same drop lands on HiddenShelves02.
		Session.Continue("drag Teddy HiddenShelf\nwait 2");
		AssertLanded(teddy, -2.6f, "Floor04");
		Session.Continue("tap CupboardDoor\ndrag Teddy HiddenShelf\nwait 1");
		AssertLanded(teddy, 0.4f, "HiddenShelves02");

		// With the drawer open, a prop dropped on it is held at (10,-7), kinematic and marked
		// overCD.
		Session.Continue("click DrawerButton\nwait 0.5\ndrag Teddy CharacterDrawer\nwait 0.5");
		AssertAt(10, -7, "Teddy");
		Assert.True(teddy.myRigidbody2D.isKinematic);
		Assert.True(teddy.overCD);
	}

	[Fact]
	public void APawHoldsOnePropUntilItIsTakenAway()
	{
		Session.Start(House + "drag Ball Doll_01/Rig/LeftArm\nwait 0.5");
		Doll_Arm arm = Session.Get<Doll_Arm>("Doll_01/Rig/LeftArm");
		Doll_Controller doll = Session.Get<Doll_Controller>("Doll_01");
		// The held prop is parented to the arm. The arm, the doll and both sprites switch to the
		// bent state.
		Assert.Equal(arm.transform, Session.Find("Ball").transform.parent);
		Assert.True(arm.currentlyHoldingProp && arm.armIsBent && doll.holdingPropInLeftPaw);
		Assert.Equal("BentArmFur", arm.mySpriteRenderer.sprite.name);
		Assert.Equal("Outfit0_BentSleeve", arm.mySleeve.mySpriteRenderer.sprite.name);
		Assert.Equal("Characters", Session.Get<Prop_Controller>("Ball").mySortingGroup.sortingLayerName);

		// A paw holds one prop only: the Book stays under PROPS, and the Ball is still the one
		// held.
		Session.Continue("drag Book Doll_01/Rig/LeftArm\nwait 0.2");
		Assert.Equal("PROPS", Session.Find("Book").transform.parent.name);
		Assert.Equal("Ball", arm.itemBeingHeld.name);

		// Dragging the Ball away reparents it to PROPS and clears all three flags and
		// itemBeingHeld.
		Session.Continue("drag Ball 3,-3.6\nwait 1");
		Assert.Equal("PROPS", Session.Find("Ball").transform.parent.name);
		Assert.False(arm.currentlyHoldingProp || arm.armIsBent || doll.holdingPropInLeftPaw);
		Assert.Null(arm.itemBeingHeld);
	}

	[Fact]
	public void ACupStacksOnASaucerAndComesOffAgain()
	{
		// The cup is parented to the saucer, so moving the saucer carries it.
		Session.Start(House + "drag Cup Saucer\nwait 0.5\ndrag Saucer 3,-3.6\nwait 1");
		Transform cup = Session.Find("Cup").transform, saucer = Session.Find("Saucer").transform;
		Assert.Equal(saucer, cup.parent);
		// The cup rests 0.8 above the saucer's drop height of -3.6.
		AssertAt(3, -2.8f, "Cup");
		Assert.True(Session.Get<Prop_Stackable>("Saucer/Top/Stack").hasStackedProp);

		Session.Continue("drag Cup 14,0\nwait 1");
		Assert.Equal("PROPS", cup.parent.name);
		AssertLanded(cup.GetComponent<Prop_Controller>(), -2.6f, "Floor04");
		// Lifting the cup off clears the flag on both sides of the stack.
		Assert.False(Session.Get<Prop_Stackable>("Cup/Top/Stack").isStacked);
		Assert.False(Session.Get<Prop_Stackable>("Saucer/Top/Stack").hasStackedProp);
	}

	[Fact]
	public void ContainersTakeTenToysThreeFoodsAndABagSpills()
	{
		string toys = "";
		// Eleven toys, Toy_01 to Toy_11, each given 0.3 s. The format "00" gives the two-digit
		// names.
		for (int i = 1; i <= 11; i++) toys += "drag Toy_" + i.ToString("00") + " ToyBox\nwait 0.3\n";
		Session.Start(House + toys);
		Prop_Container box = Session.Get<Prop_Container>("ToyBox");
		// The box takes ten: Toy_10 goes inside and Toy_11 stays under PROPS.
		Assert.True(box.containerIsFull);
		Assert.Equal("ToyBox", Session.Find("Toy_10").transform.parent.name);
		Assert.Equal("PROPS", Session.Find("Toy_11").transform.parent.name);
		Assert.True(box.myPropMask.enabled);
		// Taking a toy out lowers slotsFilled from ten to nine.
		Session.Continue("drag Toy_10 14,0\nwait 1");
		Assert.Equal(9, box.slotsFilled);
		Assert.Equal("PROPS", Session.Find("Toy_10").transform.parent.name);

		// The plate takes three cakes; the fourth is left under PROPS.
		Session.Continue("drag Cake_01 Plate\ndrag Cake_02 Plate\ndrag Cake_03 Plate\ndrag Cake_04 Plate\nwait 1");
		XMAS_Plate plate = Session.Get<XMAS_Plate>("Plate");
		Assert.True(plate.plateIsFull);
		Assert.Equal("Cake_03", plate.thirdProp.name);
		Assert.Equal("PROPS", Session.Find("Cake_04").transform.parent.name);

		// Tapping the handle hides the bag and drops cloned contents, such as a Soap at
		// (11.5,-4.6).
		Session.Continue("tap ShoppingBag/Handle\nwait 0.1");
		Assert.False(Session.Find("ShoppingBag").activeSelf);
		AssertAt(11.5f, -4.6f, "Soap(Clone)");
		Assert.True(Session.Find("Comb(Clone)").activeInHierarchy);
	}

	[Fact]
	public void TheOpenBinAndTheToiletTakeWhatIsDroppedInThem()
	{
		// While the bin is shut Teddy stays active. After the bin is tapped open, the drop
		// disables Teddy and plays the opening sound and particles.
		Session.Start(House + "drag Teddy Bin\nwait 1");
		Assert.True(Session.Find("Teddy").activeSelf);
		Session.Continue("tap Bin\ndrag Teddy Bin\nwait 0.2");
		Assert.True(Session.Get<ENV_Bin>("Bin").binOpen);
		Assert.False(Session.Find("Teddy").activeSelf);
		Assert.True(Session.Get<AudioSource>("Bin/Opening").isPlaying);
		Assert.True(Session.Get<ParticleSystem>("Bin/Opening").isPlaying);

		Session.Continue("tap StaircaseButton\nwait 2\ndrag ToiletPaper Toilet\nwait 0.2");
		Assert.False(Session.Find("ToiletPaper").activeSelf);
		// The disabled state is also written to propSavedState.
		Assert.True(Session.Get<Prop_Controller>("ToiletPaper").propSavedState.isDisabled);
		Assert.True(Session.Get<AudioSource>("Toilet").isPlaying);
		Assert.True(Session.Get<ParticleSystem>("Toilet").isPlaying);
	}

	[Fact]
	public void DispensersLeaveANewOneBehindAndRollsRefillTheirHolders()
	{
		// Dragging Candy away leaves a clone at (13,-4.6) with its renderer off, while the dragged
		// Candy stays visible.
		Session.Start(House + "drag Candy 2,-3.6\ndrag StockingPresent 3,0\nwait 1");
		Assert.True(Session.Get<SpriteRenderer>("Candy").enabled);
		AssertAt(13, -4.6f, "Candy(Clone)");
		Assert.False(Session.Get<SpriteRenderer>("Candy(Clone)").enabled);
		Assert.True(Session.Get<SpriteRenderer>("StockingPresent").enabled);

		// Taking two sheets leaves the holder empty with the empty sprite.
		Session.Continue("drag KitchenPaper 4,-3.6\ndrag KitchenPaper(Clone) 5,-3.6\nwait 1");
		ENV_KitchenRollHolder holder = Session.Get<ENV_KitchenRollHolder>("KitchenRollHolder");
		Assert.True(holder.empty);
		Assert.Equal("KitchenRollEmpty", holder.mySpriteRenderer.sprite.name);
		// Dropping a roll on the holder uses up the roll and resets it to 10 sheets.
		Session.Continue("drag KitchenRoll KitchenRollHolder\nwait 0.5");
		Assert.False(Session.Find("KitchenRoll").activeSelf);
		Assert.False(holder.empty);
		Assert.Equal(10, holder.sheetsRemaining);
		// allProps ends up holding three KitchenPaper(Clone) entries.
		Assert.Equal(3, Session.Get<PERSIST_PROPS>("PROPS").allProps.FindAll(p => p.name == "KitchenPaper(Clone)").Count);

		// Upstairs, a taken toilet sheet leaves a clone at (6,0.5). A roll dropped on the empty
		// holder is used up. A roll dropped on the full holder falls to Floor04.
		Session.Continue("tap StaircaseButton\nwait 2\ndrag ToiletPaper 16,0\ndrag ToiletRoll_01 ToiletRollHolder_Empty\ndrag ToiletRoll_02 ToiletRollHolder_Full\nwait 1");
		AssertAt(6, 0.5f, "ToiletPaper(Clone)");
		Assert.False(Session.Find("ToiletRoll_01").activeSelf);
		Assert.False(Session.Get<ENV_ToiletRollHolder>("ToiletRollHolder_Empty").empty);
		AssertLanded(Session.Get<Prop_Controller>("ToiletRoll_02"), -2.6f, "Floor04");
	}

	[Fact]
	public void TakingOneOffAFullPlateMakesRoomForAnother()
	{
		// Cake_03 comes off the full plate before Cake_04 is dropped, so Cake_04 becomes thirdProp
		// and Cake_03 loses onPlate.
		Session.Start(House + "drag Cake_01 Plate\ndrag Cake_02 Plate\ndrag Cake_03 Plate\ndrag Cake_03 14,0\ndrag Cake_04 Plate\nwait 0.5");
		XMAS_Plate plate = Session.Get<XMAS_Plate>("Plate");
		Assert.Equal("Cake_04", plate.thirdProp.name);
		Assert.False(Session.Get<Prop_Controller>("Cake_03").onPlate);
	}
}
