/*
 * Checks the star and reward economy. Free stars appear and are tapped into the star meter, and TV
 * ads give meter stars. A full meter raises the reward count, and the reward meter sends
 * deliveries to the front door. Scripts are built from constants: House opens the house, and
 * TVStar plays one ad and collects its star. FillMeter does that five times and closes the TV, and
 * Delivery presses the reward meter and waits. Results are read through three lookup helpers and
 * from the printed analytics and error lines.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RewardsTests
{
	const string House = "click MapButton_House\nwait 0.5\n";
	/// <summary>
	/// The 0.6 s wait gives the collected star time to reach the meter before the next ad.
	/// </summary>
	const string TVStar = "click PlayAdButton\nclick TVStar\nwait 0.6\n";
	// Five TV stars fill the meter; the TV hands out stars again 7 s after the last one.
	const string FillMeter = "tap TV\n" + TVStar + TVStar + TVStar + TVStar + TVStar + "wait 7\nclick CloseTVButton\n";
	/// <summary>
	/// Four seconds is long enough for the camera to reach the front door, at (50,0,-50) in the
	/// tests below.
	/// </summary>
	const string Delivery = "click RewardMeterButton\nwait 4\n";

	static ECON_FreeStar_Manager Stars() { return Session.Get<ECON_FreeStar_Manager>("FreeStarManager"); }
	static UI_Star_Meter Meter() { return Session.Get<UI_Star_Meter>("StarMeter"); }
	static UI_Reward_Meter Rewards() { return Session.Get<UI_Reward_Meter>("RewardMeter"); }

	// The delivery man's turn is kept in a static across runs: start each run with the postman.
	static void FirstDeliveryIsThePostman()
	{
		// The field is static, so SetValue takes null as its target. Setting it to 1 makes the
		// postman come first whatever earlier tests did.
		typeof(ENV_FrontDoor).GetField("deliveryPersonCounter", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 1);
	}

	[Fact]
	public void FreeStarsAppearOneByOneAndATappedStarFliesIntoTheMeter()
	{
		// With High and a 2 s interval, the counts are 1 star at 1.6 s, 2 at 3.6 s and all 5 at
		// 10.6 s.
		Session.Start(House + "wait 1.6", "FreeStarFrequency=High", "FreeStarInterval=2");
		Assert.Equal(1, Stars().numberOfFreeStarsOnScreen);
		Session.Continue("wait 2");
		Assert.Equal(2, Stars().numberOfFreeStarsOnScreen);
		Session.Continue("wait 7");
		Assert.Equal(5, Stars().numberOfFreeStarsOnScreen);

		List<string> shown = new List<string>();
		// A false value marks a star now on screen. Its name is "Star_0" plus the key, which
		// Substring(6) turns back into the key below.
		foreach (KeyValuePair<int, bool> star in Stars().StarAvailability)
			if (!star.Value) shown.Add("Star_0" + star.Key);
		Assert.Equal(5, shown.Count);
		Assert.Equal(Vector3.one, Session.Find(shown[0]).transform.localScale);
		string output = Session.Continue("tap " + shown[0] + "\nwait 0.6\ntap " + shown[1] + "\nwait 0.6");

		Assert.Equal(2, Meter().meterCount);
		// Splitting on the event name gives one more piece than it has occurrences, hence the
		// minus one.
		Assert.Equal(2, output.Split("FreeStar_Collected").Length - 1);
		Assert.True(Session.Find("MeterStar_02").activeSelf);
		Assert.False(Session.Find("MeterStar_03").activeSelf);
		// The tapped star shrinks to zero, the on-screen count drops from five to three, and its
		// key is marked available again.
		Assert.Equal(Vector3.zero, Session.Find(shown[0]).transform.localScale);
		Assert.Equal(3, Stars().numberOfFreeStarsOnScreen);
		Assert.True(Stars().StarAvailability[int.Parse(shown[1].Substring(6))]);
	}

	[Fact]
	public void FreeStarsWithoutRemoteSettings_FourOfThemTenSecondsApart()
	{
		// Without settings, four stars come 10 s apart. None has shown at 9.5 s, and one has by
		// 10.5 s.
		Session.Start(House + "wait 9");
		Assert.Equal(4, Stars().numberOfFreeStarsThisCycle);
		Assert.Equal(10f, Stars().FreeStarInterval);
		Assert.Equal(0, Stars().numberOfFreeStarsOnScreen);
		Session.Continue("wait 1");
		Assert.Equal(1, Stars().numberOfFreeStarsOnScreen);
	}

	[Fact]
	public void AFilledMeterStartsTheNextCycleInPlaceOfTheStarsStillWaiting()
	{
		// One of five stars is out when the meter fills; the next cycle (four) counts it and shows three more.
		Session.Start(House + FillMeter + "wait 20", "FreeStarFrequency=High", "FreeStarInterval=2");
		// The number of false entries in StarAvailability must agree with
		// numberOfFreeStarsOnScreen.
		Assert.Equal(4, Stars().numberOfFreeStarsThisCycle);
		Assert.Equal(4, Stars().numberOfFreeStarsOnScreen);
		int shown = 0;
		foreach (bool available in Stars().StarAvailability.Values) if (!available) shown++;
		Assert.Equal(4, shown);
	}

	[Fact]
	public void TVStarsFillTheMeter_ARewardAndTheNextPresentColour()
	{
		Session.Start(House + "tap TV");
		Assert.True(Session.Find("TV_FullScreenPanel").activeSelf);
		string output = Session.Continue(TVStar);
		// The event carries the scene's build index, 1 for the house.
		Assert.Contains("Analytics: Ad_Complete_TV {SceneIndex=1}", output);
		Assert.Equal(1, Meter().meterCount);
		Assert.True(Session.Find("Screen01").activeSelf);

		// Four more ads make five stars. Seven seconds later the meter is back to 0, the reward
		// count shows 1 and the present is red.
		output = Session.Continue(TVStar + TVStar + TVStar + TVStar + "wait 7");
		Assert.Contains("Analytics: StarMeter_Filled", output);
		Assert.Equal("1", Session.Get<Text>("RewardMeterText").text);
		Assert.Equal(0, Meter().meterCount);
		Assert.False(Session.Find("MeterStar_05").activeSelf);
		Assert.Equal("RedPresent", Session.Get<Image>("Present").sprite.name);
		Assert.Equal(1, Stars().starMeterCounter);
		Assert.False(Meter().AdbuttonDisable);
		// The reward meter waits while the TV panel is open.
		Assert.False(Session.Get<Button>("RewardMeterButton").interactable);
		// Closing the TV panel makes the reward meter button interactable again.
		Session.Continue("click CloseTVButton");
		Assert.True(Session.Get<Button>("RewardMeterButton").interactable);

		Session.Continue(FillMeter);
		Assert.Equal("2", Session.Get<Text>("RewardMeterText").text);
		// The present's colour goes from red after the first fill to blue after the second.
		Assert.Equal("BluePresent", Session.Get<Image>("Present").sprite.name);
	}

	[Fact]
	public void ASkippedAdGivesNoStar_NoAdTurnsTheTVOff()
	{
		// With ads set to skip, clicking the TV star prints a not-interactable error line. Capture
		// would fail on an exception, so the error must be printed, not thrown.
		string output = Session.Start(House + "ads skip\ntap TV\n" + TVStar);
		Assert.Contains("Analytics: Ad_Skip_TV", output);
		Assert.Contains("error: 'TVStar' is not interactable", output);
		Assert.Equal(0, Meter().meterCount);

		// After a failed ad, "ads none" and 1.1 s switch the TV off: TVOff sprite, collider
		// disabled and no panel on tap.
		output = Session.Continue("ads fail\nclick PlayAdButton\nclick CloseTVButton\nads none\nwait 1.1\ntap TV");
		Assert.Contains("Analytics: Ad_Fail_TV", output);
		Assert.False(Session.Find("TV_FullScreenPanel").activeSelf);
		Assert.Equal("TVOff", Session.Get<SpriteRenderer>("TV").sprite.name);
		Assert.False(Session.Get<BoxCollider2D>("TV").enabled);
		// The reward meter stays out of reach with no reward.
		Assert.Contains("error: 'RewardMeterButton' is not interactable", Session.Continue("click RewardMeterButton"));

		// "ads ready" brings the TV back within 1.1 s.
		Session.Continue("ads ready\nwait 1.1\ntap TV");
		Assert.True(Session.Find("TV_FullScreenPanel").activeSelf);
	}

	[Fact]
	public void ThreeDeliveriesInTurn_PresentPizzaAndGroceries()
	{
		FirstDeliveryIsThePostman();
		// Three fills make three rewards. The delivery uses one, leaving 2, and moves the camera
		// to the front door.
		string output = Session.Start(House + FillMeter + FillMeter + FillMeter + Delivery);
		Assert.Equal(new Vector3(50, 0, -50), Camera.main.transform.position);
		Assert.Equal("2", Session.Get<Text>("RewardMeterText").text);
		Assert.Equal("Postman", Session.Get<SpriteRenderer>("FrontDoor").sprite.name);

		// The delivery box: the first pick collects it, the second opens it to a present not among the last five.
		List<int> lastFive = new List<int>(Prop_DeliveryBox.LastFiveGifts.Values);
		// The first tap collects the box and the second opens it.
		output = Session.Continue("tap DeliveryBox(Clone)\nwait 0.5\ntap DeliveryBox(Clone)\nwait 2");
		Assert.Contains("Analytics: Reward_Collected_DeliveryBox", output);
		Assert.Contains("Analytics: Reward_Opened_DeliveryBox", output);
		Prop_DeliveryBox box = Session.Get<Prop_DeliveryBox>("DeliveryBox(Clone)");
		Assert.False(box.gameObject.activeSelf);
		Assert.DoesNotContain(box.nextPresent, lastFive);
		// The new gift goes in at key 1, and the value that came first before moves to key 2.
		Assert.Equal(box.nextPresent, Prop_DeliveryBox.LastFiveGifts[1]);
		Assert.Equal(lastFive[0], Prop_DeliveryBox.LastFiveGifts[2]);
		// The present is a clone named after its PresentList entry. It goes under PROPS at the
		// height given by Scenes.FloorY(2).
		GameObject present = Session.Find(box.PresentList[box.nextPresent].name + "(Clone)");
		Assert.Equal("PROPS", present.transform.parent.name);
		Assert.Equal(Scenes.FloorY(2), present.transform.position.y, 2);
		Session.Continue("drag " + present.name + " 53,-4.5\nwait 1");

		// The pizza box opens to four slices, taken one by one until the box is finished.
		Session.Continue(Delivery + "tap PizzaBox(Clone)\nwait 0.5\ntap PizzaBox(Clone)\nwait 2");
		Assert.Equal("PizzaGuy", Session.Get<SpriteRenderer>("FrontDoor").sprite.name);
		Prop_PizzaBox_Open pizza = Session.Get<Prop_PizzaBox_Open>("PizzaBox_Open(Clone)");
		// Each pass drags away whichever slice is still a child of the box, to x 54 through 57.
		// That slice is moved to PROPS, shown and added to allProps, and the servings drop from 4
		// to 0.
		for (int taken = 1; taken <= 4; taken++)
		{
			Prop_Food_PizzaSlice slice = pizza.GetComponentInChildren<Prop_Food_PizzaSlice>();
			Session.Continue("drag PizzaBox_Open(Clone)/" + slice.name + " " + (53 + taken) + ",-4.5\nwait 1");
			Assert.Equal(4 - taken, pizza.numberOfServings);
			Assert.Equal("PROPS", slice.transform.parent.name);
			Assert.True(slice.GetComponent<SpriteRenderer>().enabled);
			Assert.Contains(slice.gameObject, PERSIST_PROPS.instance.allProps);
		}
		// Once the last slice is gone, the box is marked finished and deactivated.
		Assert.True(pizza.pizzaIsFinished);
		Assert.False(pizza.gameObject.activeSelf);

		// The grocery bag spills its groceries side by side.
		output = Session.Continue(Delivery + "tap GroceryBag(Clone)\nwait 0.5\ntap GroceryBag(Clone)\nwait 2");
		Assert.Contains("Analytics: Reward_Opened_GroceryBag", output);
		Assert.Equal("GroceryGuy", Session.Get<SpriteRenderer>("FrontDoor").sprite.name);
		Assert.False(Session.Find("GroceryBag(Clone)").activeSelf);
		// The groceries are spread one unit apart around x 50: Milk at 49.5, Carrot at 50.5.
		Assert.Equal(49.5f, Session.Find("Milk(Clone)").transform.position.x, 2);
		Assert.Equal(50.5f, Session.Find("Carrot(Clone)").transform.position.x, 2);
		Assert.True(Session.Get<Rigidbody2D>("Bread(Clone)").isKinematic);
		// Three deliveries use all three rewards, leaving the count at 0.
		Assert.Equal("0", Session.Get<Text>("RewardMeterText").text);
	}

	[Fact]
	public void RewardFromLevelTwoGoesToLevelOneFirst_NoneLeftCannotBePressed()
	{
		FirstDeliveryIsThePostman();
		// Pressed from level two, the reward goes back to build index 1 first, with the curtain up
		// and rewardMeterIsChangingScene set.
		Session.Start(House + "tap StaircaseButton\nwait 1\n" + FillMeter + "click RewardMeterButton\nwait 0.5");
		Assert.Equal(1, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
		Assert.True(Session.Find("LoadingCurtain").activeSelf);
		Assert.True(Rewards().rewardMeterIsChangingScene);

		Session.Continue("wait 4");
		Assert.False(Session.Find("LoadingCurtain").activeSelf);
		Assert.Equal(new Vector3(50, 0, -50), Camera.main.transform.position);
		Assert.True(Session.Find("DeliveryBox(Clone)").activeSelf);
		Assert.Equal(0, Rewards().rewardCounter);

		// With no rewards left, the button prints a not-interactable error. The count stays 0 and
		// the door still shows the postman.
		string output = Session.Continue("click RewardMeterButton\nwait 4");
		Assert.Contains("error: 'RewardMeterButton' is not interactable", output);
		Assert.Equal(0, Rewards().rewardCounter);
		Assert.Equal("Postman", Session.Get<SpriteRenderer>("FrontDoor").sprite.name);
	}
}
