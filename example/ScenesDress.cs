// Dress and care: costumes, hats, glasses and a beard, food, a bottle and glasses to
// pour and drink, shampoo and perfume. All persistent props on level 1 (x 30..40), to be dropped
// on the dolls standing at x 22..28.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Costume 1 at x 30 gets outfit 3 and costume 2 at x 31.25 gets outfit 2; both stand on floor
	/// 2.
	/// </summary>
	static partial void DressHouse()
	{
		// Costumes: folded on the floor, unfolded while held, crumpled in the colour of the outfit a doll took off.
		for (int i = 0; i < 2; i++) Costume(DressProp("Costume_0" + (i + 1), 30 + 1.25f * i, 2, "Costume", 1), 3 - i);

		// Hats go on heads, glasses and a beard on faces.
		for (int i = 0; i < 2; i++)
		{
			Prop_Hat hat = DressProp("Hat_0" + (i + 1), 32.5f + 1.25f * i, 2, "Hat", 1).gameObject.AddComponent<Prop_Hat>();
			hat.hatOffsetKitty = new Vector2(0, 0.1f);
			hat.hatOffsetBunny = new Vector2(0, 0.15f);
		}
		string[] accessories = { "Glasses_01", "Glasses_02", "Beard_01" };
		for (int i = 0; i < 3; i++)
		{
			Prop_Accessory accessory = DressProp(accessories[i], 35 + 1.25f * i, 2, "Accessory", 0.8f).gameObject.AddComponent<Prop_Accessory>();
			// The first two are glasses and the third is a beard. Every offset is set on each,
			// whatever its kind.
			accessory.thisAccessoryType = i < 2 ? Prop_Accessory.kindOfAccessory.glasses : Prop_Accessory.kindOfAccessory.beard;
			accessory.glassesOffset = new Vector2(0, 0.05f);
			accessory.beardOffset = new Vector2(0, -0.1f);
			accessory.glassesOffsetBunny = new Vector2(0, 0.1f);
			accessory.beardOffsetBunny = new Vector2(0, -0.05f);
		}

		// Food, drinking glasses and shampoo are narrow:
		// at a mouth or a head they reach neither paw.
		Food(DressProp("Cupcake", 30, 3, "Food", 0.5f));

		// A bottle (two units) pours into an empty glass; a full glass is drunk at a mouth.
		Prop_Controller bottleProp = DressProp("Bottle", 31.25f, 3, "Bottle", 1);
		GameObject bottleGo = Obj("BottleBody", bottleProp.transform, 0, 0, 0);
		Prop_Bottle bottle = bottleGo.AddComponent<Prop_Bottle>();
		// The bottle holds two units, and there are two glasses below.
		bottle.unitsInBottle = 2;
		bottle.liquidColor = new Color(1, 0.5f, 0);
		bottle.contentsSpriteRenderer = Renderer(bottleGo, null);
		bottle.mySortingGroup = bottleProp.mySortingGroup;
		bottle.myAnimator = bottleGo.AddComponent<Animator>();
		bottle.myAudioSource = bottleGo.AddComponent<AudioSource>();
		bottle.HalfBottleImage = Art("HalfBottle");
		bottle.FullBottleImage = Art("FullBottle");
		for (int i = 0; i < 2; i++)
		{
			Prop_Controller glassProp = DressProp("Glass_0" + (i + 1), 32.5f + 1.25f * i, 3, "Drink", 0.5f);
			Prop_Drink drink = glassProp.gameObject.AddComponent<Prop_Drink>();
			drink.mySpriteRenderer = Renderer(Obj("Liquid", glassProp.transform, 0, 0, 0), "Liquid");
			drink.mySortingGroup = glassProp.mySortingGroup;
			drink.myAnimator = glassProp.gameObject.AddComponent<Animator>();
			// DrinkFromProp is called 0.5 s into DRINK.
			drink.myAnimator.AddEvent("DRINK", 0.5f, "DrinkFromProp");
			drink.myCollider = glassProp.GetComponent<BoxCollider2D>();
			glassProp.gameObject.AddComponent<Prop_DrinkController>().myDrink = drink;
		}

		// Toiletries: shampoo washes hair three times, perfume sprays twice. The shampoo stands on the front floor,
		// where it falls back to after each wash.
		Prop_Toiletry shampoo = DressProp("Shampoo", 30, 1, "Shampoo", 0.5f).gameObject.AddComponent<Prop_Toiletry>();
		// It stands on floor 1 at y -5.6.
		shampoo.thisToiletry = Prop_Toiletry.toiletryType.Shampoo;
		Prop_Controller perfumeProp = DressProp("Perfume", 37.5f, 3, "Perfume", 1);
		Prop_Toiletry perfume = perfumeProp.gameObject.AddComponent<Prop_Toiletry>();
		perfume.thisToiletry = Prop_Toiletry.toiletryType.Perfume;
		perfume.myParticleSystem = Particles(Obj("Spray", perfumeProp.transform, 0, 0.5f, 0));
	}

	// A level 1 prop of the house lying flat: its collider runs from the foot up to its middle only, so one let
	// go over a standing doll (whose collider reaches into the floors) is clear of the doll before it meets the
	// front floor, and lands there.
	static Prop_Controller DressProp(string name, float x, int floorLayer, string tag, float width)
	{
		// The prop is always on level 1. Width varies by prop: 0.5 for the narrow ones, 0.8 for
		// accessories, 1 for costumes, the bottle and the perfume.
		Prop_Controller prop = HouseProp(name, x, FloorY(floorLayer), 1, tag, floorLayer);
		BoxCollider2D box = prop.GetComponent<BoxCollider2D>();
		// The box runs 0.4 down from the root to the foot. On floor 2 the root is at -4.6, so the
		// box covers -5.0..-4.6, ending on the floor line.
		box.size = new Vector2(width, 0.4f);
		box.offset = new Vector2(0, -0.2f);
		return prop;
	}
}
