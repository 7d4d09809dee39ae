// Dolls: the meter stars that blink; a trolley, a hat and glasses to
// wear to bed (house props); the floor mask and a chair on level 1, a left and a right bed on level 2.
using UnityEngine;

public static partial class Scenes
{
	static partial void DollsHouse()
	{
		// The meter stars blink once they are earned (the dolls' heads have their animators already).
		for (int i = 1; i <= 8; i++)
		{
			// The path must match the names BuildPersistentHud gives: StarMeter under PERSISTENCE,
			// with MeterStar_01 to MeterStar_08 inside it.
			GameObject meterStar = PERSISTENCE.instance.transform.Find("StarMeter/MeterStar_0" + i).gameObject;
			meterStar.AddComponent<Star_Controller>().myAnimator = meterStar.AddComponent<Animator>();
		}

		// The trolley: its handle bar (a child of the prop) meets a doll's body; pushed, it stands before the doll.
		Prop_Controller trolley = HouseProp("Trolley", 18.6f, FloorY(1), 1, "Trolley", 1);
		GameObject handle = Obj("HandleBar", trolley.transform, 0.8f, 0.2f, 0);
		Box(handle, 0.4f, 1);
		Shop_Trolley push = handle.AddComponent<Shop_Trolley>();
		push.HandleBarRenderer = Renderer(handle, "HandleBar");
		push.heldHandleBarSprite = Art("HandleBarHeld");
		push.unheldHandleBarSprite = Art("HandleBar");
		push.pushedPosition = new Vector3(-1.1f, -0.5f, -1);

		// A hat and glasses on level 2, to wear to bed.
		HouseProp("Hat_Bed", 34, FloorY(3), 2, "Hat", 3).gameObject.AddComponent<Prop_Hat>();
		HouseProp("Glasses_Bed", 35.5f, FloorY(4), 2, "Accessory", 4).gameObject.AddComponent<Prop_Accessory>();
	}

	static partial void DollsLevel(int level)
	{
		if (level == 1)
		{
			// The mask stands at y -5.6, FloorY(1).
			Box(Obj("FloorMask", null, 20, -5.6f, 0), 1, 0.6f).gameObject.AddComponent<ENV_FloorMask>();
			GameObject chair = Obj("Chair", null, 29.3f, -3.2f, -1);
			Box(chair, 1.2f, 2);
			chair.AddComponent<ENV_Seat>().seatPosition = new Vector2(29.3f, -3);
			return;
		}
		// Beds: the doll lies down the bed's way, its head on the pillow side.
		Bed("Bed_Left", 1, 20, ENV_Bed.bedDirection.left);
		Bed("Bed_Right", 2, 24, ENV_Bed.bedDirection.right);
	}

	static void Bed(string name, int number, float x, ENV_Bed.bedDirection direction)
	{
		GameObject go = Obj(name, null, x, -3.1f, -1);
		Box(go, 2.4f, 1.6f);
		ENV_Bed bed = go.AddComponent<ENV_Bed>();
		bed.bedNumber = number;
		// The doll's spot lies 0.1 above the bed's centre at -3.1.
		bed.bedPosition = new Vector2(x, -3);
		bed.thisBedDirection = direction;
		// The bed number is also its order in bed.
		bed.OrderInBed = number;
	}
}
