/*
 * Scripted play-throughs of the house scene that check what happens when costumes, hats, glasses,
 * a beard, food, drinks, shampoo and perfume are dragged onto dolls or tapped. Each test starts a
 * Session from a script with one command per line (click, drag to a slash path or to x,y
 * coordinates, tap, wait in seconds), always prefixed by House. Session.Continue runs more
 * commands on the same session and returns the printed output, which some tests search for the
 * lines the Analytics stub logs. Near compares positions within a tolerance.
 */
using UnityEngine;
using Xunit;

public class DressTests
{
	/// <summary>
	/// Opens the house from the map and waits half a second; the trailing newline lets the test's
	/// own commands start on a fresh line.
	/// </summary>
	const string House = "click MapButton_House\nwait 0.5\n";

	static void Near(Vector3 expected, Vector3 actual)
	{
		Vector3 d = expected - actual;
		// Sums the absolute differences of all three axes, so the total must be under 0.01, not
		// each axis: being off by 0.006 in x and 0.005 in y gives 0.011 and fails.
		Assert.True(Mathf.Abs(d.x) + Mathf.Abs(d.y) + Mathf.Abs(d.z) < 0.01f, "expected " + expected + ", was " + actual);
	}

	[Fact]
	public void ACostumeOnADollIsWornAndTheOldOutfitLiesCrumpledInItsColour()
	{
		// Doll_02 is seated on the Chair first, so one costume goes onto a standing doll and one
		// onto a sitting doll.
		Session.Start(House + "drag Doll_02 Chair\nwait 0.5\ndrag Costume_01 Doll_01/Rig/Body\nwait 1\ndrag Costume_02 Doll_02/Rig/Body\nwait 1");

		// Doll_01 stood in outfit 0 and now wears costume 3; its old outfit lies crumpled red at its feet, not in a paw.
		Assert.Equal("Outfit3_Standing", Session.Get<SpriteRenderer>("Doll_01/Rig/Body").sprite.name);
		Assert.Equal("Outfit3_StraightSleeve", Session.Get<SpriteRenderer>("Doll_01/Rig/LeftArm/Sleeve").sprite.name);
		Assert.Equal("Outfit3_StraightSleeve", Session.Get<SpriteRenderer>("Doll_01/Rig/RightArm/Sleeve").sprite.name);
		SpriteRenderer old = Session.Get<SpriteRenderer>("Costume_01");
		Assert.Equal("CrumpledOutfit", old.sprite.name);
		Assert.Equal(new Color(1, 0, 0), old.color);
		Assert.Equal("PROPS", old.transform.parent.name);
		// The third argument is decimal precision: y must equal FloorY(2) to two places.
		Assert.Equal(Scenes.FloorY(2), old.transform.position.y, 2);
		Assert.False(Session.Get<Prop_Costume>("Costume_01").isFolded);

		// The seated Doll_02 (outfit 1) wears costume 2 sitting; its old outfit is blue.
		Assert.Equal("Outfit2_Sitting", Session.Get<SpriteRenderer>("Doll_02/Rig/Body").sprite.name);
		Assert.Equal("Outfit2_StraightSleeve", Session.Get<SpriteRenderer>("Doll_02/Rig/RightArm/Sleeve").sprite.name);
		Assert.Equal(new Color(0, 0, 1), Session.Get<SpriteRenderer>("Costume_02").color);
		// Holds the outfit Doll_02 wore before the swap, which is outfit 1.
		Assert.Equal(1, Session.Get<Prop_Costume>("Costume_02").costumeOutfitIndex);
	}

	[Fact]
	public void AHatIsWornOverTuckedEarsAndPlacedForTheSpecies()
	{
		Session.Start(House + "drag Hat_01 Doll_01/Rig/Head\ndrag Hat_02 Doll_03/Rig/Head\nwait 0.5");

		// The grown-up doll (cat and adult are one) wears it full size; the bunny smaller and higher.
		Assert.Equal("HeadForHat", Session.Get<SpriteRenderer>("Doll_01/Rig/Head").sprite.name);
		Transform adult = Session.Find("Hat_01").transform;
		Assert.Equal("Head", adult.parent.name);
		Near(new Vector3(22, -2.75f, -13.9f), adult.position);
		Near(Vector3.one, adult.localScale);
		Transform bunny = Session.Find("Hat_02").transform;
		Near(new Vector3(26, -2.7f, -13.9f), bunny.position);
		Near(new Vector3(0.8f, 0.8f, 0.8f), bunny.localScale);

		// Taken off the adult and put on the kitten.
		Session.Continue("drag Hat_01 Doll_02/Rig/Head\nwait 0.5");
		Assert.Equal("HeadWithEars", Session.Get<SpriteRenderer>("Doll_01/Rig/Head").sprite.name);
		Assert.False(Session.Get<Doll_Head>("Doll_01/Rig/Head").isWearingHat);
		// On the kitten the same hat moves from x 22 to 24 and shrinks to 0.8, the size the
		// bunny's hat has.
		Near(new Vector3(24, -2.75f, -13.9f), adult.position);
		Near(new Vector3(0.8f, 0.8f, 0.8f), adult.localScale);
	}

	[Fact]
	public void GlassesAndABeardArePlacedOnTheFaceForTheSpecies()
	{
		Session.Start(House + "drag Glasses_01 Doll_01/Rig/Head/Face\ndrag Beard_01 Doll_03/Rig/Head/Face\nwait 0.5");

		Doll_Face face = Session.Get<Doll_Face>("Doll_01/Rig/Head/Face");
		Assert.True(face.isWearingGlasses);
		Near(new Vector3(22, -3.25f, -13.9f), Session.Find("Glasses_01").transform.position);
		// beardOnHead holds the GameObject itself, so it is compared with the object Session.Find
		// returns.
		Assert.Equal(Session.Find("Beard_01"), Session.Get<Doll_Face>("Doll_03/Rig/Head/Face").beardOnHead);
		Near(new Vector3(26, -3.35f, -13.9f), Session.Find("Beard_01").transform.position);
	}

	[Fact]
	public void FoodDroppedOnAMouthIsEatenAndBesideTheDollIsNot()
	{
		// 29.5,-4.3 is a point beside Doll_04, not its mouth, so the cupcake stays active and
		// lands on floor 2.
		Session.Start(House + "drag Cupcake 29.5,-4.3\nwait 1");
		Assert.True(Session.Find("Cupcake").activeSelf);
		Assert.Equal(Scenes.FloorY(2), Session.Find("Cupcake").transform.position.y, 2);

		string output = Session.Continue("drag Cupcake Doll_04/Rig/Head/Mouth\nwait 0.5");
		// Matches only the start of the logged dictionary, so any later event fields do not affect
		// the check.
		Assert.Contains("Analytics: FoodEaten {food type=Cupcake", output);
		Assert.False(Session.Find("Cupcake").activeSelf);
		Assert.Equal(1, Session.Get<ParticleSystem>("Doll_04/Rig/Head/Mouth").playCount);
		Assert.Equal(1, Session.Get<AudioSource>("Doll_04/Rig/Head/Mouth").playCount);
		Assert.Contains("Yummy", Session.Get<Animator>("Doll_04/Rig/Head").triggers);
	}

	[Fact]
	public void ABottlePoursTwiceIntoEmptyGlassesAndAFullGlassIsDrunk()
	{
		Session.Start(House + "drag Bottle Glass_01\nwait 1");
		Prop_Bottle bottle = Session.Get<Prop_Bottle>("Bottle/BottleBody");
		// One pour leaves 1 unit and the half-bottle sprite; the second pour below leaves 0.
		Assert.Equal(1, bottle.unitsInBottle);
		Assert.Equal("HalfBottle", bottle.contentsSpriteRenderer.sprite.name);
		SpriteRenderer liquid = Session.Get<SpriteRenderer>("Glass_01/Liquid");
		Assert.True(liquid.enabled);
		Assert.Equal(bottle.liquidColor, liquid.color);

		string output = Session.Continue("drag Bottle Glass_02\nwait 1");
		Assert.Equal(0, bottle.unitsInBottle);
		Assert.Contains("Analytics: DrinkFinished {drink type=Bottle", output);
		// The emptied bottle ends turned to 270 degrees about z, checked to one decimal place.
		Assert.Equal(270f, bottle.transform.eulerAngles.z, 1);
		Assert.True(Session.Get<Prop_Drink>("Glass_02").glassIsFull);

		Session.Continue("drag Glass_01 Doll_04/Rig/Head/Mouth\nwait 1");
		Assert.False(Session.Get<Prop_Drink>("Glass_01").glassIsFull);
		Assert.False(liquid.enabled);
		Assert.Contains("Yummy", Session.Get<Animator>("Doll_04/Rig/Head").triggers);
	}

	[Fact]
	public void ShampooWashesThreeTimesAndPerfumeSpraysTwiceThenTheyLieDown()
	{
		string washes = "";
		// Four washes are dragged, yet the assert below expects only three shampoo effects;
		// likewise three perfume taps expect two sprays.
		for (int i = 0; i < 4; i++) washes += "drag Shampoo Doll_04/Rig/Head\nwait 1\n";
		Session.Start(House + washes + "tap Perfume\ntap Perfume\ntap Perfume");

		Assert.Equal(3, Session.Get<ParticleSystem>("Doll_04/Rig/Head/ShampooPE").playCount);
		// The used-up shampoo lies at 90 degrees about z, as the perfume does below.
		Assert.Equal(90f, Session.Find("Shampoo").transform.eulerAngles.z, 1);
		ParticleSystem spray = Session.Get<ParticleSystem>("Perfume/Spray");
		Assert.Equal(2, spray.playCount);
		Assert.False(spray.isPlaying);
		Assert.Equal(90f, Session.Find("Perfume").transform.eulerAngles.z, 1);
	}

	[Fact]
	public void ACostumeLetGoOffADollStaysFoldedAndASecondHatOrGlassesIsNotWorn()
	{
		// 31,-4.5 is a point off any doll; Hat_02 and Glasses_02 are then dragged onto a head and
		// face that already wear Hat_01 and Glasses_01.
		Session.Start(House + "drag Costume_01 31,-4.5\ndrag Hat_01 Doll_01/Rig/Head\ndrag Glasses_01 Doll_02/Rig/Head/Face\n"
			+ "drag Hat_02 Doll_01/Rig/Head\ndrag Glasses_02 Doll_02/Rig/Head/Face\nwait 1.5");

		SpriteRenderer costume = Session.Get<SpriteRenderer>("Costume_01");
		Assert.Equal("Outfit3_Folded", costume.sprite.name);
		Assert.Equal(Color.white, costume.color);

		// The second ones fall past the doll to the front floor.
		Assert.Equal(Session.Find("Hat_01"), Session.Get<Doll_Head>("Doll_01/Rig/Head").hatOnHead);
		Assert.Equal(Session.Find("Glasses_01"), Session.Get<Doll_Face>("Doll_02/Rig/Head/Face").glassesOnHead);
		foreach (string second in new[] { "Hat_02", "Glasses_02" })
		{
			Assert.Equal("PROPS", Session.Find(second).transform.parent.name);
			Assert.Equal(Scenes.FloorY(1), Session.Find(second).transform.position.y, 2);
		}

		// With the first hat off, the second one is worn.
		Session.Continue("drag Hat_01 31,-4.5\ndrag Hat_02 Doll_01/Rig/Head\nwait 0.5");
		Assert.Equal(Session.Find("Hat_02"), Session.Get<Doll_Head>("Doll_01/Rig/Head").hatOnHead);
		Assert.Equal("HeadForHat", Session.Get<SpriteRenderer>("Doll_01/Rig/Head").sprite.name);
	}

	[Fact]
	public void ABottleDoesNotPourIntoAFullGlassAndAnEmptyGlassIsNotDrunk()
	{
		// After one pour leaves 1 unit, the bottle is let go at 30,-4.5 and then dragged onto the
		// already full Glass_01, which must not pour; Glass_02 is never filled before it reaches
		// the mouth.
		Session.Start(House + "drag Bottle Glass_01\nwait 1\ndrag Bottle 30,-4.5\nwait 1\ndrag Bottle Glass_01\nwait 1\n"
			+ "drag Glass_02 Doll_04/Rig/Head/Mouth\nwait 1");

		Assert.Equal(1, Session.Get<Prop_Bottle>("Bottle/BottleBody").unitsInBottle);
		Assert.Empty(Session.Get<Animator>("Glass_02").triggers);
		Assert.DoesNotContain("Yummy", Session.Get<Animator>("Doll_04/Rig/Head").triggers);
	}
}
