/*
 * Checks, through scripted player sessions, how the game starts, moves between build indexes 0, 1
 * and 2, pans its camera, opens store pages and runs component methods called by hand. Each test
 * opens a fresh game with Session.Start, which can also take remote settings as Key=Value pairs or
 * a --screen size. It then sends more command lines with Session.Continue to the same running game
 * and reads objects by path with Session.Find or Session.Get. The lengths of the waits decide
 * which timed effects have finished before each assertion.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GettingAroundTests
{
	[Fact]
	public void StartAppliesTheRemoteSettingsAndRecordsTheVersion()
	{
		// Remote settings follow the command script as Key=Value arguments. Half a second is
		// enough for them to reach the promo animators and the free star manager.
		string output = Session.Start("wait 0.5", "FreeStarFrequency=High", "FreeStarInterval=2", "XmasIconShow=true", "HotelIconShow=false");

		Assert.Contains("Analytics: Application_Version {Version=1.0}", output);
		Assert.True(Session.Get<Animator>("Promo_Xmas").GetBool("ShowButton"));
		Assert.False(Session.Get<Animator>("Promo_Hotel").GetBool("ShowButton"));
		ECON_FreeStar_Manager stars = Session.Get<ECON_FreeStar_Manager>("FreeStarManager");
		Assert.Equal("High", stars.FreeStarFrequency);
		Assert.Equal(2f, stars.FreeStarInterval);
		// Five stars a cycle goes with the High frequency setting. RewardsTests expects four when
		// no remote settings are given.
		Assert.Equal(5, stars.numberOfFreeStarsThisCycle);
		Assert.False(Session.Find("PERSISTENCE/LoadingCurtain").activeSelf);
	}

	[Fact]
	public void LevelsShowTheirOwnPropsDollsAndStars()
	{
		// Moves the frying pan, puts a dish in the oven and takes the staircase. The two reads
		// that follow must come before any further wait, because the curtain is still up right
		// after the tap.
		Session.Start("click MapButton_House\nwait 1\ndrag FryingPan 36,-4.6\nclick XMAS_OvenButton_Free/UnclickedButton\nwait 2\ntap StaircaseButton");
		GameObject dishInOven = Session.Find("OvenDish_Turkey(Clone)");
		Vector3 panLeftAt = Session.Find("FryingPan").transform.position;
		Assert.True(Session.Find("PERSISTENCE/LoadingCurtain").activeSelf);
		Session.Continue("wait 1");
		// Build index 2 is reached one second later, and by then the curtain is down.
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
		Assert.False(Session.Find("PERSISTENCE/LoadingCurtain").activeSelf);
		// Level one's props can still be found here, but at zero scale and with colliders off.
		// They are hidden and cannot be touched, not removed.
		Assert.Equal(Vector3.zero, Session.Find("FryingPan").transform.localScale);
		Assert.False(Session.Get<BoxCollider2D>("FryingPan").enabled);
		Assert.Equal(1f, Session.Find("Doll_05").transform.localScale.x);
		Assert.True(Session.Get<Doll_Controller>("Doll_01").isWaitingInCD);
		Assert.False(dishInOven.activeSelf);
		Assert.Equal(Vector3.zero, Session.Find("KitchenRollHolder").transform.localScale);
		// Star_01 takes a position per level: (6,4,-30) on this level and (4,3,-30) back on level
		// one.
		Assert.Equal(new Vector3(6, 4, -30), Session.Find("Star_01").transform.position);
		BoxCollider2D view = Session.Get<BoxCollider2D>("CameraCollider");
		// Each of Doll_01 to Doll_06 must point at this level's CameraCollider, not at one left
		// over from the level before.
		for (int id = 1; id <= 6; id++) Assert.Same(view, Session.Get<Doll_Controller>("Doll_0" + id).CameraCollider);

		// Puts Doll_05 in the left bed, goes back down, then to the map at index 0.
		Session.Continue("drag Doll_05 Bed_Left\nwait 1\ntap StaircaseButton\nwait 1\nclick MapButton\nwait 1");
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Session.Continue("click MapButton_House\nwait 1");
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(new Vector3(1, 1, 1), Session.Find("FryingPan").transform.localScale);
		Assert.Equal(new Vector3(1, 1, 1), Session.Find("KitchenRollHolder").transform.localScale);
		// Only x and y are compared. The pan must come back where it was dragged on screen,
		// whatever its z.
		Assert.Equal((Vector2)panLeftAt, (Vector2)Session.Find("FryingPan").transform.position);
		Assert.Equal(new Vector3(4, 3, -30), Session.Find("Star_01").transform.position);
		Assert.Same(Session.Get<BoxCollider2D>("CameraCollider"), Session.Get<Doll_Controller>("Doll_01").CameraCollider);
		Session.Continue("tap StaircaseButton\nwait 1");
		// Doll_05 reappears in the left bed at (20,-3), and the bed still records it after three
		// scene loads.
		Assert.Equal(new Vector2(20, -3), (Vector2)Session.Find("Doll_05").transform.position);
		Assert.Same(Session.Find("Doll_05"), Session.Get<ENV_Bed>("Bed_Left").dollInBed);
	}

	[Fact]
	public void BackgroundPansInsideTheEdgesOfEachScreenAndPropsPanAtTheScreenEdge()
	{
		// Each tuple is a screen size with the lowest and highest camera x allowed. Wider screens
		// show more of the background, so the limits narrow from 0..60 to 3..57.
		foreach (var screen in new[] { ("1024x768", 0f, 60f), ("1280x800", 2f, 58f), ("1920x1080", 3f, 57f) })
		{
			// A drag of -60 moves the camera to its right limit. The drag of 120 that follows
			// moves it to its left limit.
			Session.Start("click MapButton_House\nwait 0.5\ndrag Background -60,0", "--screen", screen.Item1);
			Assert.Equal(screen.Item3, Camera.main.transform.position.x);
			Session.Continue("drag Background 120,0");
			Assert.Equal(screen.Item2, Camera.main.transform.position.x);
		}
		// Dropping a prop at the right edge twice pans the camera past 10.5 without the background
		// being dragged.
		Session.Start("click MapButton_House\nwait 0.5\ndrag FryingPan RightEdge\ndrag FryingPan RightEdge");
		Assert.True(Camera.main.transform.position.x > 10.5f);
	}

	[Fact]
	public void PromoButtonsOpenTheirStorePages()
	{
		string output = Session.Start("click Promo_Xmas\nclick Promo_Halloween\nclick Promo_Hotel\nclick Promo_Village\nclick Promo_More");
		foreach (string game in new[] { "Xmas", "Halloween", "Hotel", "Village" })
		{
			// Each click prints its store page, named after the lower-cased game, directly
			// followed by its analytics event. Carriage returns are removed so the newline in the
			// match does not depend on line endings.
			Assert.Contains("OpenURL: market://details?id=com.oblarex." + game.ToLower() + "\nAnalytics: YP" + game + "_ButtonPressed", output.Replace("\r", ""));
			Assert.False(Session.Find("Promo_" + game).activeSelf);
		}
		// Promo_More is the only promo button still shown after being clicked.
		Assert.True(Session.Find("Promo_More").activeSelf);

		// The remote command changes a setting while the game runs, and the village button's
		// animator follows it both ways.
		Session.Continue("remote VillageIconShow true");
		Assert.True(Session.Get<Animator>("Promo_Village").GetBool("ShowButton"));
		Session.Continue("remote VillageIconShow false");
		Assert.False(Session.Get<Animator>("Promo_Village").GetBool("ShowButton"));
	}

	[Fact]
	public void FinishedParticleEffectsDeactivateOrDestroyTheirObject()
	{
		Session.Start("click MapButton_House\nwait 0.5");
		Assert.True(Session.Find("Effect_Deactivate").activeSelf);
		Assert.True(Session.Find("Effect_Destroy").activeSelf);
		// One effect ends by deactivating its object and the other by destroying it. Find then
		// throws ArgumentException for the destroyed path.
		Session.Continue("wait 1.5");
		Assert.False(Session.Find("Effect_Deactivate").activeSelf);
		Assert.Throws<System.ArgumentException>(() => Session.Find("Effect_Destroy"));
	}

	[Fact]
	public void CallsOnlyAScenesAnimationsMakeRunAsWritten()
	{
		// Calls methods by hand that otherwise only the scene's animations call, and checks that
		// each has its whole effect.
		Session.Start("click MapButton_House\nwait 0.5");
		Shop_Bag bag = Session.Get<Shop_Bag>("ShopBag");
		bag.increaseContentCount();
		bag.BagIsFull();
		bag.EnableAdView();
		Assert.Equal(1, bag.itemCount);
		Assert.Equal("FullBag", bag.mySpriteRenderer.sprite.name);
		Assert.False(bag.BackOfBag.activeSelf);
		Assert.True(bag.myButton.activeSelf);

		ECON_Star star = Session.Get<ECON_Star>("FallingStar");
		star.AddStarToMeter();
		Session.Continue("wait 10.1");
		// After 10.1 s the star has moved to its nextStar's position, and that star is now active.
		Assert.Equal(star.nextStar.transform.position, star.transform.position);
		Assert.True(star.nextStar.activeSelf);

		TEMP_ToiletPaperPool pool = Session.Get<TEMP_ToiletPaperPool>("ToiletPaperPool");
		// The pool holds six sheets. One dispense leaves 5, shows Sheet06 at the pool's own x,y,
		// and keeps Sheet05 hidden.
		pool.DispenseSheet();
		Assert.Equal(5, pool.leftInPool);
		Assert.True(pool.Sheet06.activeSelf);
		Assert.False(pool.Sheet05.activeSelf);
		Assert.Equal((Vector2)pool.transform.position, (Vector2)pool.Sheet06.transform.position);
		// The last sheet alone is let fall: it lands on the floor below.
		for (int i = 0; i < 5; i++) pool.DispenseSheet();
		// Two seconds is long enough for the falling sheet to land.
		Session.Continue("wait 2");
		Assert.Equal(0, pool.leftInPool);
		// Sheet02 stays at the pool's height. Sheet01 ends lower with a kinematic body, so it has
		// stopped.
		Assert.Equal(pool.transform.position.y, pool.Sheet02.transform.position.y);
		Assert.True(pool.Sheet01.transform.position.y < pool.transform.position.y);
		Assert.True(pool.Sheet01.GetComponent<Rigidbody2D>().isKinematic);

		Prop_ShoppingBag shopping = Session.Get<Prop_ShoppingBag>("ShoppingBag");
		int items = shopping.itemCount;
		// Adding Teddy raises the count by one and puts Teddy in the item03 slot.
		shopping.AddItemToBag(Session.Find("Teddy"));
		Assert.Equal(items + 1, shopping.itemCount);
		Assert.Same(Session.Find("Teddy"), shopping.item03);

		Prop_Bottle bottle = Session.Get<Prop_Bottle>("Bottle/BottleBody");
		// While unitsInBottle is not zero, the bottle stays at 0 degrees. Only when it is 0 does
		// the bottle lie at 270.
		bottle.LayBottleOnSide();
		Assert.Equal(0f, bottle.transform.eulerAngles.z);
		bottle.unitsInBottle = 0;
		bottle.LayBottleOnSide();
		Assert.Equal(270f, bottle.transform.eulerAngles.z);
	}
}
