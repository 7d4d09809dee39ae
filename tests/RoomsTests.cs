/*
 * Checks room fittings that react to taps and drops: switchable objects, the hob and frying pan,
 * the oven and dishwasher doors, and the washing machine with its ad button. Switched reads each
 * object's on state from whatever that object exposes. So the first test taps everything twice and
 * expects on, then off. The washing machine tests move between levels to check its contents are
 * kept, and use the ads command to make the ad finish, skip or fail.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoomsTests
{
	const string House = "click MapButton_House\nwait 0.5\n";

	[Fact]
	public void TappedThingsSwitchAndSwitchBack()
	{
		// Each name is both the object's path and a case in Switched.
		string[] things = { "Lamp", "Window", "Door", "DoubleDoor", "Fireplace", "Radio", "SoundEffect", "AnimatedObject", "XmasTree" };
		Session.Start(House);
		foreach (string thing in things)
		{
			Session.Continue("tap " + thing);
			Assert.True(Switched(thing), thing + " switched");
			Session.Continue("tap " + thing);
			Assert.False(Switched(thing), thing + " switched back");
		}
		// SoundEffect plays once per tap, so two taps leave playCount at 2.
		Assert.Equal(2, Session.Get<AudioSource>("SoundEffect").playCount);
		// After the second tap, both doors are back to their closed colliders.
		Assert.False(Session.Get<ENV_DoubleDoor>("DoubleDoor").LeftDoorColliderOpened.enabled);
		Assert.True(Session.Get<ENV_Door>("Door").DoorColliderClosed.enabled);

		Session.Continue("tap StaircaseButton\nwait 1\ntap Bathtub");
		Assert.True(Session.Get<ENV_Bathtub>("Bathtub").myParticleSystem.isPlaying);
		Session.Continue("tap Bathtub");
		Assert.False(Session.Get<ENV_Bathtub>("Bathtub").bathtubIsActive);
		// The animator records the triggers in the order they were set.
		Assert.Equal(new[] { "activate", "deactivate" }, Session.Get<Animator>("Bathtub").triggers);
	}

	static bool Switched(string thing)
	{
		// Any name without its own case falls to the default and is read as the Xmas tree.
		switch (thing)
		{
			case "Lamp": return Session.Get<ENV_Lamp>(thing).lightSpriteRenderer.enabled;
			case "Window": return Session.Get<SpriteRenderer>(thing).sprite.name == "ClosedWindow";
			case "Door": return Session.Get<ENV_Door>(thing).doorOpen;
			// The double door counts as switched when its closed collider is off.
			case "DoubleDoor": return Session.Get<ENV_DoubleDoor>(thing).DoorColliderClosed.enabled == false;
			case "Fireplace": return Session.Get<ENV_Fireplace>(thing).mySpriteRenderer.enabled;
			case "Radio": return Session.Get<AudioSource>(thing).isPlaying;
			// SoundEffect counts as switched only after exactly one play, so a second play reads
			// as switched back.
			case "SoundEffect": return Session.Get<AudioSource>(thing).playCount == 1;
			case "AnimatedObject": return Session.Get<ENV_TriggerAnimation>(thing).animationIsActive;
			default: return Session.Get<ENV_XmasTree>(thing).Lights.activeSelf;
		}
	}

	[Fact]
	public void PanSizzlesOnlyOnBurnersThatAreOn_OvenAndDishwasherDoors()
	{
		Session.Start(House + "drag FryingPan Hob\nwait 1\ntap HobBurners");
		ParticleSystem sizzle = Session.Get<Prop_FryingPan>("FryingPan/Pan").myParticleSystem;
		Assert.True(sizzle.isPlaying);
		Session.Continue("tap HobBurners");
		Assert.False(sizzle.isPlaying);
		// With the pan moved off and the burners on, the hob is on but there is no sizzle: both
		// are needed.
		Session.Continue("drag FryingPan 36,-4.6\nwait 1\ntap HobBurners");
		Assert.True(Session.Get<Machine_Kitchen_Hob>("Hob").isOn);
		Assert.False(sizzle.isPlaying);

		// The oven is lit while its door is shut; the dishwasher shows its drawer while open.
		SpriteRenderer light = Session.Get<Machine_Kitchen_Oven>("Oven").OvenLight;
		// Opening the oven door turns its light off, and closing it turns the light on.
		Session.Continue("tap OvenDoor");
		Assert.False(light.enabled);
		Session.Continue("tap OvenDoor");
		Assert.True(light.enabled);
		Machine_Kitchen_Dishwasher dishwasher = Session.Get<Machine_Kitchen_Dishwasher>("Dishwasher");
		// An open dishwasher shows its drawer and plays its particles.
		Session.Continue("tap DishwasherDoor");
		Assert.True(dishwasher.DishwasherDrawer.enabled);
		Assert.True(dishwasher.myParticleSystem.isPlaying);
		Session.Continue("tap DishwasherDoor");
		Assert.False(dishwasher.DishwasherDrawer.enabled);
	}

	[Fact]
	public void WashingMachineKeepsClothesAcrossLevelsAndWashesThemForAnAd()
	{
		// Two costumes go in, then the script goes up and back down the stairs.
		Session.Start(House + "drag WashCostume_01 WashingMachine\ndrag WashCostume_02 WashingMachine\nwait 0.5\n"
			+ "tap StaircaseButton\nwait 1\ntap StaircaseButton\nwait 1");
		MACHINE_Container machine = Session.Get<MACHINE_Container>("WashingMachine");
		Assert.Equal(2, machine.slotsFilled);
		Assert.Same(Session.Find("WashCostume_02"), machine.secondProp);
		Assert.True(Session.Get<Prop_Controller>("WashCostume_01").inMachine);

		Session.Continue("drag WashCostume_02 60,-4.6\nwait 0.5");
		// PERSISTENCE.instance.slotsFilled follows the machine, dropping to 1 when a costume is
		// taken out.
		Assert.Equal(1, PERSISTENCE.instance.slotsFilled);
		Assert.False(Session.Get<Prop_Controller>("WashCostume_02").inMachine);
		Session.Continue("drag WashCostume_02 WashingMachine\nwait 0.5");
		Assert.Equal(2, machine.slotsFilled);

		// A completed ad fires Activate then Deactivate, folds every costume inside and adds one
		// meter star.
		string output = Session.Continue("click WashingMachineAdButton\nwait 5");
		Assert.Contains("Analytics: Ad_Complete_WashingMachineButton", output);
		Assert.Equal(new[] { "Activate", "Deactivate" }, Session.Get<Animator>("WashingMachine").triggers);
		foreach (string name in new[] { "WashCostume_01", "WashCostume_02" })
		{
			Assert.True(Session.Get<Prop_Costume>(name).isFolded);
			Assert.EndsWith("_Folded", Session.Get<SpriteRenderer>(name).sprite.name);
		}
		Assert.Equal(1, PERSISTENCE.instance.myStarMeter.meterCount);
		Assert.True(Session.Get<Button>("WashingMachineAdButton").interactable);

		// "ads none" hides the ad button within 0.1 s.
		Session.Continue("ads none\nwait 0.1");
		Assert.False(Session.Get<Button>("WashingMachineAdButton").interactable);
		Assert.True(Session.Get<VILL_WashingMachineButton_AdView>("WashingMachineAdButton").buttonIsHidden);

		// Full with five, it stays full after a level change: a sixth prop is not taken in.
		Session.Continue("drag Toy_01 WashingMachine\ndrag Toy_02 WashingMachine\ndrag Toy_03 WashingMachine\nwait 0.5\n"
			+ "tap StaircaseButton\nwait 1\ntap StaircaseButton\nwait 1\ndrag Toy_04 WashingMachine\nwait 1");
		// Two costumes and three toys fill all five slots, so Toy_04 is refused after the level
		// round trip.
		Assert.Equal(5, Session.Get<MACHINE_Container>("WashingMachine").slotsFilled);
		Assert.False(Session.Get<Prop_Controller>("Toy_04").inMachine);
	}

	[Fact]
	public void WashingMachineAdSkippedOrFailedWashesNothing()
	{
		// The same script runs once with a skipped ad and once with a failed one.
		foreach (string result in new[] { "skip", "fail" })
		{
			string output = Session.Start(House + "drag WashCostume_01 WashingMachine\nads " + result + "\nclick WashingMachineAdButton\nwait 5");
			Assert.Contains(result == "skip" ? "Ad_Skip_WashingMachineButton" : "Ad_Fail_WashingMachineButton", output);
			Assert.False(Session.Get<Prop_Costume>("WashCostume_01").isFolded);
			Assert.Equal(0, PERSISTENCE.instance.myStarMeter.meterCount);
		}
	}
}
