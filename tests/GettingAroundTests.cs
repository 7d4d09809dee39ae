using UnityEngine;
using Xunit;

public class GettingAroundTests
{
	[Fact]
	public void J1_StartAppliesTheRemoteSettingsAndRecordsTheVersion()
	{
		string output = Session.Start("wait 0.5", "FreeStarFrequency=High", "FreeStarInterval=2", "XmasIconShow=true", "HotelIconShow=false");

		Assert.Contains("Analytics: Application_Version {Version=1.0}", output);
		Assert.True(Session.Get<Animator>("Promo_Xmas").GetBool("ShowButton"));
		Assert.False(Session.Get<Animator>("Promo_Hotel").GetBool("ShowButton"));
		ECON_FreeStar_Manager stars = Session.Get<ECON_FreeStar_Manager>("FreeStarManager");
		Assert.Equal("High", stars.FreeStarFrequency);
		Assert.Equal(2f, stars.FreeStarInterval);
		Assert.Equal(5, stars.numberOfFreeStarsThisCycle);
		Assert.NotNull(Session.Find("PERSISTENCE/StarMeter"));
		Assert.NotNull(Session.Find("PERSISTENCE/LoadingCurtain"));
	}
}
