using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class XmasTests
{
	const string House = "click MapButton_House\nwait 0.5\n";

	/// <summary>
	/// Each copy ends in a newline, so the result can be followed by further commands.
	/// </summary>
	static string Repeat(string command, int times) { return string.Concat(Enumerable.Repeat(command + "\n", times)); }

	// The present lying where a box was unwrapped.
	static string GiftOn(string box)
	{
		GameObject slot = Session.Find(box);
		// First throws when no present lies on that box.
		return Object.FindObjectsOfType(typeof(Prop_Controller)).Cast<Prop_Controller>().First(p => p.presentSlot == slot).name;
	}

	[Fact]
	public void ButtonsRevealGiftBoxesThatUnwrapToPresents()
	{
		// A running timer takes no second press, and an ad skipped meanwhile only pauses it: one box.
		string timer = "click XMAS_PresentButton_Free/UnclickedButton\n";
		// The second click on a running timer does nothing.
		Session.Start(House + timer + timer + "wait 0.5\nads skip\nclick XMAS_PresentButton_AdView\nwait 3");
		XMAS_Controller gifts = Session.Get<XMAS_Controller>("XMAS_Controller");
		Assert.True(Session.Get<SpriteRenderer>("XMAS_Present_01").enabled);
		Assert.False(Session.Get<SpriteRenderer>("XMAS_Present_02").enabled);
		Assert.True(Session.Find("XMAS_PresentButton_Free/UnclickedButton").activeSelf);

		// Three boxes for a finished ad; the last ad finds only one box left.
		Session.Continue("ads finish\nclick XMAS_PresentButton_AdView\nwait 0.1");
		// One box from the free button and three from the ad make 4. The next ad finds only the
		// fifth.
		Assert.Equal(4, gifts.boxCounter);
		Session.Continue("click XMAS_PresentButton_AdView\nwait 0.1");
		Assert.True(gifts.allBoxesUsed);
		Assert.Equal(5, gifts.boxCounter);
		// When all boxes are used, every box can be tapped, and both buttons hide.
		Assert.All(gifts.BoxList, box => Assert.True(box.GetComponent<BoxCollider2D>().enabled));
		Assert.Contains("Hide", Session.Get<Animator>("XMAS_PresentButton_Free").triggers);
		Assert.Contains("Hide", Session.Get<Animator>("XMAS_PresentButton_AdView").triggers);

		HashSet<string> presents = new HashSet<string>();
		for (int i = 1; i <= 5; i++)
		{
			Session.Continue("tap XMAS_Present_0" + i);
			presents.Add(GiftOn("XMAS_Present_0" + i));
		}
		Assert.False(Session.Get<BoxCollider2D>("XMAS_Present_01").enabled);

		// Taking a present frees its box; the buttons come back and the box fills again.
		Session.Continue("drag " + GiftOn("XMAS_Present_01") + " -6,0\nwait 0.5");
		Assert.False(gifts.allBoxesUsed);
		Assert.True(gifts.BoxList[0].GetComponent<XMAS_Present>().isAvailable);
		Assert.Contains("Reveal", Session.Get<Animator>("XMAS_PresentButton_Free").triggers);
		Assert.Contains("Reveal", Session.Get<Animator>("XMAS_PresentButton_AdView").triggers);
		Session.Continue("click XMAS_PresentButton_AdView\ntap XMAS_Present_01");
		presents.Add(GiftOn("XMAS_Present_01"));
		Assert.Equal(6, presents.Count); // never one of the last five
	}

	[Fact]
	public void EachAdAtTheTreeLightsThePortrait()
	{
		// Seven ads light seven lights; the failed eighth leaves the eighth light off.
		string output = Session.Start(House + Repeat("tap XMAS_TreeButton", 7) + "ads fail\ntap XMAS_TreeButton\nwait 0.1");
		XMAS_Portrait portrait = Session.Get<XMAS_Portrait>("XMAS_Portrait");
		Assert.Contains("Ad_Fail_XmasButton", output);
		Assert.True(portrait.Light07.enabled);
		Assert.False(portrait.Light08.enabled);

		// The eighth finished ad completes the portrait and places Santa.
		Session.Continue("ads finish\ntap XMAS_TreeButton\nwait 0.1");
		Assert.True(portrait.Light08.enabled);
		Assert.Equal("ElfPortrait", portrait.myPortraitSpriteRenderer.sprite.name);
		Assert.Equal(new Vector3(9.5f, -4.1f, -22), Session.Find("Santa").transform.position);
		// After 2.1 s the lights start again, and seven more ads light the first seven.
		Session.Continue("wait 2.1\n" + Repeat("tap XMAS_TreeButton", 7) + "wait 0.1");
		Assert.False(portrait.Light08.enabled);
		Assert.True(portrait.Light07.enabled);

		// The next full round brings the elf to the same spot.
		Session.Continue("tap XMAS_TreeButton\nwait 0.1");
		Assert.Equal(new Vector3(9.5f, -4.1f, -22), Session.Find("Elf").transform.position);
		Assert.False(Session.Find("XMAS_Portrait/Lights").activeSelf);
	}

	[Fact]
	public void DinnerIsServedUncoveredAndTakenToAPlate()
	{
		// The first press uncovers the first group of three; two more bring out the turkey and
		// pudding.
		Session.Start(House + "click ServeDinnerButton");
		string[] firstGroup = { "Cover_Fish", "Cover_Greens", "Cover_Cake" };
		Assert.All(firstGroup, cover => Assert.True(Session.Get<BoxCollider2D>(cover).enabled));
		Assert.False(Session.Get<SpriteRenderer>("Cover_Turkey").enabled);
		Session.Continue(Repeat("click ServeDinnerButton", 2));
		Assert.True(Session.Get<SpriteRenderer>("Cover_Turkey").enabled);
		Assert.True(Session.Get<SpriteRenderer>("Cover_Pudding").enabled);
		Assert.Equal(1, Session.Get<XMAS_DinnerController>("XMAS_DinnerController").nextGroup);

		Session.Continue("tap Cover_Fish");
		Assert.False(Session.Get<SpriteRenderer>("Cover_Fish").enabled);
		XMAS_Dinner_Dish dish = Session.Get<XMAS_Dinner_Dish>("Dish_Fish(Clone)");
		Assert.True(dish.PortionCollider2d.enabled);

		// Four portions: three fill the plate, the last one falls beside it and the dish is gone.
		Session.Continue("drag Dish_Fish_Portion Plate");
		// One portion taken leaves the dish showing three.
		Assert.Equal("Dish_Fish_3", dish.mySpriteRenderer.sprite.name);
		// Each new portion is named after the previous one with "(Clone)" added.
		Session.Continue("drag Dish_Fish_Portion(Clone) Plate\ndrag Dish_Fish_Portion(Clone)(Clone) Plate\n"
			+ "drag Dish_Fish_Portion(Clone)(Clone)(Clone) Plate\nwait 1");
		XMAS_Plate plate = Session.Get<XMAS_Plate>("Plate");
		Assert.True(plate.plateIsFull);
		// The third portion is on the plate; the fourth is refused and stays under PROPS.
		Assert.Equal(plate.transform, Session.Find("Dish_Fish_Portion(Clone)(Clone)").transform.parent);
		Assert.Equal("PROPS", Session.Find("Dish_Fish_Portion(Clone)(Clone)(Clone)").transform.parent.name);
		Assert.False(dish.gameObject.activeSelf);
	}

	[Fact]
	public void TheOvenCooksDishesAndItsAdServesPies()
	{
		string[] foods = { "Turkey", "Fish", "Ham", "Potatoes", "Carrots", "Greens", "Sauce", "Cake", "Pudding" };
		// The second click meets a running timer, so only one dish is cooked.
		Session.Start(House + "click XMAS_OvenButton_Free/UnclickedButton\nclick XMAS_OvenButton_Free/UnclickedButton\nwait 1.1");
		XMAS_Oven oven = Session.Get<XMAS_Oven>("XMAS_Oven");
		Assert.Equal(1, oven.dishCounter);
		XMAS_Dinner_Dish dish = Session.Get<XMAS_Dinner_Dish>("OvenDish_Turkey(Clone)");
		Assert.Equal("OvenOpen", oven.mySpriteRenderer.sprite.name);
		Assert.True(dish.inOven);
		Assert.False(Session.Find("XMAS_OvenButton_Free/UnclickedButton").activeSelf);

		Session.Continue("drag OvenDish_Turkey(Clone) -8,0\nwait 1");
		Assert.Equal("OvenClosed", oven.mySpriteRenderer.sprite.name);
		Assert.True(Session.Find("XMAS_OvenButton_Free/UnclickedButton").activeSelf);
		Assert.True(dish.PortionCollider2d.enabled);
		// A dish taken from the oven comes to rest at the height of floor 4.
		Assert.Equal(Scenes.FloorY(4), dish.transform.position.y, 3);

		// Nine dishes in turn, then the first again.
		for (int i = 1; i < 9; i++)
			Session.Continue("click XMAS_OvenButton_Free/UnclickedButton\nwait 1.1\ndrag OvenDish_" + foods[i] + "(Clone) -8,0");
		Session.Continue("click XMAS_OvenButton_Free/UnclickedButton\nwait 1.1");
		Assert.Equal("OvenDish_Turkey(Clone)", oven.nextDish.name);
		Assert.True(oven.nextDish.GetComponent<XMAS_Dinner_Dish>().inOven);

		// Two oven ads give two pies and two stars.
		Session.Continue(Repeat("click XMAS_OvenButton_AdView", 2) + "wait 1");
		Assert.Equal("PROPS", Session.Find("Pie_01(Clone)").transform.parent.name);
		Assert.True(Session.Find("Pie_02(Clone)").GetComponent<XMAS_Dinner_Dish>().PortionCollider2d.enabled);
		Assert.Equal(2, Session.Get<UI_Star_Meter>("StarMeter").meterCount);
	}

	[Fact]
	public void TheChristmasTVShowsAndPlaysAnAd()
	{
		string output = Session.Start(House + "tap XMAS_TV\nwait 0.1");
		Assert.Equal("XmasTVOn", Session.Get<SpriteRenderer>("XMAS_TV").sprite.name);
		Assert.Contains("Analytics: Ad_Complete_TV", output);

		// With no ad available, the TV shows off and starts no ad.
		output = Session.Continue("ads none\nwait 0.1\ntap XMAS_TV");
		Assert.Equal("XmasTVOff", Session.Get<SpriteRenderer>("XMAS_TV").sprite.name);
		Assert.DoesNotContain("Ad_Start_TV", output);
	}

	[Fact]
	public void NoAdReady_HidesTheAdButtonsAndGivesNothing()
	{
		// With no ad available, all three ad buttons give nothing and no ad is shown.
		string output = Session.Start(House + "ads none\nwait 0.1\nclick XMAS_PresentButton_AdView\ntap XMAS_TreeButton\nclick XMAS_OvenButton_AdView");
		Assert.True(Session.Get<XMAS_PresentButton_AdView>("XMAS_PresentButton_AdView").buttonIsHidden);
		Assert.Equal(0, Session.Get<XMAS_Controller>("XMAS_Controller").boxCounter);
		Assert.False(Session.Get<SpriteRenderer>("XMAS_TreeButton").enabled);
		Assert.Equal(0, Session.Get<XMAS_TreeButton>("XMAS_TreeButton").AdsWatched);
		Assert.Contains("error: 'XMAS_OvenButton_AdView' is not interactable", output);
		Assert.DoesNotContain("Ad shown", output);
	}
}
