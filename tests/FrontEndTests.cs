using UnityEngine;
using Xunit;

public class FrontEndTests : Play
{
	[Fact]
	public void StartReadsTheConfigStartsServicesSetsPrefsAndLoadsTheMenu()
	{
		string printed = Run("wait 0.1");
		Assert.True(LoadXML.ForMobile);
		Assert.Equal(new[] { "ADMOB", "CHARTBOOST", "RATE", "PROMO" }, LoadXML.MENUfs);
		Assert.Equal("MenuPage", host.scene);
		Assert.Equal("false", PlayerPrefs.GetString(GameEnums.NoAdsDone));
		Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs));
		Assert.True(GameObject.Find("GameConfig"));
	}
}
