using UnityEngine;
using UnityEngine.Rendering;
using Xunit;

public class DollsTests
{
	const string House = "click MapButton_House\nwait 1\n";
	const string Upstairs = "tap StaircaseButton\nwait 1\n";

	static Doll_Controller Doll(string name) { return Session.Get<Doll_Controller>(name); }

	/// <summary>
	/// Assert.Equal with precision 2 rounds both sides to two decimals, so 22.004 still passes for
	/// 22.
	/// </summary>
	static void At(string name, float x, float y, float z)
	{
		Vector3 p = Session.Find(name).transform.position;
		Assert.Equal(x, p.x, 2); Assert.Equal(y, p.y, 2); Assert.Equal(z, p.z, 2);
	}

	[Fact]
	public void DraggedDollLandsOnTheFloorUnderIt()
	{
		Session.Start(House);
		// Floor n is expected at y = n - 6 and z = -n - 10, in sorting layer "Floor0n". Floor 1 is
		// (y -5, z -11) and floor 4 is (y -2, z -14). The drop points for floors 2 to 4 are the
		// landing heights themselves.
		for (int floor = 1; floor <= 4; floor++)
		{
			// onto floor 1 from below the room's bottom edge
			Session.Continue("drag Doll_01 22," + (floor == 1 ? -9 : floor - 6) + "\nwait 0.5");
			Doll_Controller doll = Doll("Doll_01");
			Assert.Equal(floor, doll.FloorLayer);
			Assert.Equal("Floor0" + floor, doll.mySortingGroup.sortingLayerName);
			At("Doll_01", 22, floor - 6, -floor - 10);
			Assert.Equal(1, doll.currentLevel);
			Assert.False(doll.isOverFloorMask);
		}
		// (20, -5) lies over the floor mask, unlike every drop point in the loop above.
		Session.Continue("drag Doll_01 20,-5\nwait 0.5");
		Assert.True(Doll("Doll_01").isOverFloorMask);
	}

	[Fact]
	public void DollSitsOnAFreeSeatAndStandsUpWhenPickedUp()
	{
		Session.Start(House + "drag Doll_01 Chair\nwait 0.5");
		ENV_Seat seat = Session.Get<ENV_Seat>("Chair");
		Assert.True(Doll("Doll_01").OnChair);
		At("Doll_01", 29.3f, -3, -3);
		Assert.Equal("Outfit0_Sitting", Session.Get<SpriteRenderer>("Doll_01/Rig/Body").sprite.name);
		Assert.Equal("Outfit0_StraightSleeve", Session.Get<SpriteRenderer>("Doll_01/Rig/LeftArm/Sleeve").sprite.name);
		Assert.True(seat.isOccupied);
		Assert.Equal(Session.Find("Doll_01"), seat.dollInChair);

		// Dropped almost on the taken chair, the second doll must land on the floor and not take
		// the seat.
		Session.Continue("drag Doll_02 28.3,-3.2\nwait 0.5");
		Assert.False(Doll("Doll_02").OnChair);
		Assert.Equal("Floor03", Doll("Doll_02").mySortingGroup.sortingLayerName);
		Assert.Equal(Session.Find("Doll_01"), seat.dollInChair);

		Session.Continue("drag Doll_01 25,-2\nwait 0.5");
		Assert.False(Doll("Doll_01").OnChair);
		Assert.Equal("Outfit0_Standing", Session.Get<SpriteRenderer>("Doll_01/Rig/Body").sprite.name);
		Assert.False(seat.isOccupied);
		Assert.Null(seat.dollInChair);
	}

	[Fact]
	public void DollSleepsInBedAndTheBedKeepsItAcrossLevels()
	{
		Session.Start(House + Upstairs + "drag Hat_Bed Doll_05/Rig/Head\ndrag Glasses_Bed Doll_05/Rig/Head/Face\nwait 0.2\ndrag Doll_05 Bed_Left\nwait 0.5");
		PERSISTENCE keeper = PERSISTENCE.instance;
		Assert.True(Doll("Doll_05").OnBed);
		Assert.Equal(90f, Session.Find("Doll_05").transform.eulerAngles.z, 2);
		Assert.Equal("ClosedEye", Session.Get<SpriteRenderer>("Doll_05/Rig/Head/LeftEye").sprite.name);
		Assert.True(Session.Get<Doll_Head>("Doll_05/Rig/Head").dollIsSleeping);
		Assert.True(Session.Get<Prop_Hat>("Hat_Bed").isRotated);
		Assert.Equal(ENV_Bed.bedDirection.left, Session.Get<Prop_Hat>("Hat_Bed").hatDirection);
		Assert.Equal(ENV_Bed.bedDirection.left, Session.Get<Prop_Accessory>("Glasses_Bed").accessoryDirection);
		Assert.True(keeper.isOccupiedBed01);
		Assert.Equal(5, keeper.dollInBed01);

		// Going up twice leaves and then returns to the bedroom level, so the bed state has to
		// come back from PERSISTENCE.
		Session.Continue(Upstairs + Upstairs);
		ENV_Bed left = Session.Get<ENV_Bed>("Bed_Left");
		Assert.True(left.isOccupied);
		Assert.Equal(Session.Find("Doll_05"), left.dollInBed);
		At("Doll_05", 20, -3, -3);

		Session.Continue("drag Doll_05 Bed_Right\nwait 0.5");
		Assert.False(left.isOccupied);
		Assert.Equal(ENV_Bed.bedDirection.right, Session.Get<Prop_Accessory>("Glasses_Bed").accessoryDirection);
		// The right bed turns the hat the other way: 270 degrees, against 90 degrees on the left
		// bed.
		Assert.Equal(270f, Session.Get<Prop_Hat>("Hat_Bed").transform.eulerAngles.z, 2);
		Assert.True(keeper.isOccupiedBed02 && !keeper.isOccupiedBed01);

		Session.Continue("drag Doll_05 30,-3\nwait 0.5");
		Assert.False(Doll("Doll_05").OnBed);
		Assert.False(Session.Get<Doll_Head>("Doll_05/Rig/Head").dollIsSleeping);
		Assert.False(Session.Get<Prop_Hat>("Hat_Bed").isRotated);
		// No precision is given here, so standing up must give exactly 0 degrees.
		Assert.Equal(0f, Session.Find("Doll_05").transform.eulerAngles.z);
		Assert.False(Session.Get<ENV_Bed>("Bed_Right").isOccupied);
		Assert.False(keeper.isOccupiedBed02);
	}

	[Fact]
	public void DrawerTabsShowTheirDollsAndDollsOfTheOtherLevelWaitThere()
	{
		Session.Start(House + "click DrawerButton\nwait 1");
		Assert.False(Session.Find("Doll_06").activeSelf);
		Session.Continue("tap Tab_02");
		Assert.True(Session.Find("Doll_06").activeSelf);
		Assert.Equal(-5.2f, Camera.main.transform.position.y);
		Assert.True(Session.Get<Input_Controller>("InputController").drawerOpen);
		Assert.Equal("LockedBox", Session.Get<SpriteRenderer>("Slot_02").sprite.name);
		Assert.Null(Session.Get<SpriteRenderer>("Slot_01").sprite);
		Assert.False(Session.Get<UI_CharacterDrawer_Tab>("Tab_01").isActiveTab);

		Session.Continue("tap Tab_01\ndrag Doll_01 CharacterDrawer\nwait 0.5");
		Assert.False(Session.Get<UI_CharacterDrawer_Tab>("Tab_02").isActiveTab);
		Assert.Null(Session.Get<SpriteRenderer>("Slot_02").sprite);
		Assert.True(Doll("Doll_01").isInCD);
		Assert.Equal("Slot_01", Session.Find("Doll_01").transform.parent.name);
		Assert.True(Session.Get<UI_CharacterDrawer_Slot>("Slot_01").isOccupiedOnTab01);

		Session.Continue("tap Tab_02");
		Assert.False(Session.Find("Doll_01").activeSelf);
		Session.Continue("tap Tab_01\ndrag Doll_01 22,-3\nwait 0.5");
		Assert.False(Doll("Doll_01").isInCD);
		Assert.Null(Session.Find("Doll_01").transform.parent);
		Assert.False(Session.Get<UI_CharacterDrawer_Slot>("Slot_01").isOccupiedOnTab01);
		Assert.Equal(3, Doll("Doll_01").FloorLayer);

		// On the other level the doll waits at the drawer spot (4, -9.5, -10), whatever its floor.
		Session.Continue(Upstairs);
		Assert.True(Doll("Doll_01").isWaitingInCD);
		At("Doll_01", 4, -9.5f, -10);
		Session.Continue("click DrawerButton\nwait 1\ntap Tab_02");
		Assert.False(Session.Find("Doll_01").activeSelf);
		Session.Continue(Upstairs);
		Assert.False(Doll("Doll_01").isWaitingInCD);
		Assert.Null(Session.Find("Doll_01").transform.parent);
		// Back on its own level it returns to its last floor: FloorLayer 3 gives z = -3 - 10 =
		// -13.
		At("Doll_01", 22, -3, -13);
		Assert.Equal("Floor03", Doll("Doll_01").mySortingGroup.sortingLayerName);
	}

	[Fact]
	public void DollWithFreePawsPushesTheTrolley()
	{
		Session.Start(House + "drag Trolley 20.9,-4.6\nwait 0.5");
		Assert.True(Doll("Doll_01").isPushingTrolley);
		Assert.Equal("Rig", Session.Find("Trolley").transform.parent.name);
		Assert.Equal("HandleBarHeld", Session.Get<SpriteRenderer>("Trolley/HandleBar").sprite.name);
		Session.Continue("drag Doll_01 22,-3\nwait 0.5");
		// While pushing the trolley, the screen bottom limit is pinned at -4.5.
		Assert.Equal(-4.5f, Session.Get<Input_Controller>("InputController").yScreenMin);
		Assert.Equal("Rig", Session.Find("Trolley").transform.parent.name);

		Session.Continue("drag Trolley 18.6,-5.6\nwait 0.5");
		Assert.False(Doll("Doll_01").isPushingTrolley);
		Assert.Equal("PROPS", Session.Find("Trolley").transform.parent.name);
		Assert.Equal("HandleBar", Session.Get<SpriteRenderer>("Trolley/HandleBar").sprite.name);

		// A prop in the left paw stops the doll from taking the trolley, so the trolley stays
		// under PROPS.
		Session.Continue("drag Ball Doll_01/Rig/LeftArm\nwait 0.5\ndrag Trolley 20.9,-3.6\nwait 0.5");
		Assert.True(Doll("Doll_01").holdingPropInLeftPaw);
		Assert.False(Doll("Doll_01").isPushingTrolley);
		Assert.Equal("PROPS", Session.Find("Trolley").transform.parent.name);
	}

	[Fact]
	public void HeadsAndMeterStarsBlinkAgainAndAgain()
	{
		Session.Start(House + "tap TV\nclick PlayAdButton\nclick TVStar\nwait 30");
		// Over 30 seconds each blinker must fire "Blink" at least three times, so blinking repeats
		// and does not run once.
		foreach (string blinker in new[] { "Doll_01/Rig/Head", "Doll_04/Rig/Head", "PERSISTENCE/StarMeter/MeterStar_01" })
			Assert.True(Session.Get<Animator>(blinker).triggers.FindAll(t => t == "Blink").Count >= 3, blinker);
		// Only the first meter star blinks in this run; the second must get no trigger at all.
		Assert.Empty(Session.Get<Animator>("PERSISTENCE/StarMeter/MeterStar_02").triggers);
	}

	[Fact]
	public void DollDroppedInTheDrawerStaysThereAcrossLevels()
	{
		Session.Start(House + "click DrawerButton\nwait 1\ndrag Doll_02 CharacterDrawer\nwait 0.5\n" + Upstairs + Upstairs);
		Assert.True(Doll("Doll_02").isInCD);
		Assert.Equal("Slot_02", Session.Find("Doll_02").transform.parent.name);
	}

	[Fact]
	public void SleepingDollTakenFromTheDrawerOnTheOtherLevelFreesItsBed()
	{
		// The bed is freed only when the level is left after the doll was dragged out of the
		// drawer, not at the drag itself.
		Session.Start(House + Upstairs + "drag Doll_05 Bed_Right\nwait 0.5\n" + Upstairs + "click DrawerButton\nwait 1");
		Assert.True(PERSISTENCE.instance.isOccupiedBed02);
		Session.Continue("drag Doll_05 22,-3\nwait 0.5\n" + Upstairs);
		Assert.False(PERSISTENCE.instance.isOccupiedBed02);
		Assert.False(Session.Get<ENV_Bed>("Bed_Right").isOccupied);
		Assert.Equal(1, Doll("Doll_05").currentLevel);
		Assert.True(Doll("Doll_05").isWaitingInCD);
	}
}
