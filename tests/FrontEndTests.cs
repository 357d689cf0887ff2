/*
 * Drives the front end through the Play harness: each test scripts taps, waits, key presses and
 * URL opens with Run, then checks the printed service calls, the loaded scene, PlayerPrefs and
 * objects found by name. The tests cover start-up, the menu layout, the ad and promo rules tied to
 * menu visits, sign-in and Facebook flows, the store and its restored purchases, and the two web
 * views behind the more-games and exit pages. Static state such as LoadXML fields, GoogleIAB.owned
 * and FacebookAndroid.session is set directly between Run calls to steer a flow.
 */
using Kogarasi.WebView;
using UnityEngine;
using Xunit;

public class FrontEndTests : Play
{
	/// <summary>
	/// WebViewBehavior and WebViewBehavior2 sit on the same GameConfig object as separate
	/// components, so T picks which page's visibility flag is read.
	/// </summary>
	static bool Showing<T>() where T : WebViewBase
	{
		return GameObject.Find("GameConfig").GetComponent<T>().visible;
	}

	[Fact]
	public void StartReadsTheConfigStartsServicesSetsAbsentPrefsAndLoadsTheMenu()
	{
		// Set before start-up so that 187 can show an existing value is kept at 5, while the
		// absent NoAdsDone gets "false".
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 5);
		string printed = Run("wait 0.1");
		// The configured actions are expected in exactly this order.
		Assert.Equal(new[] { "ADMOB", "CHARTBOOST", "RATE", "PROMO" }, LoadXML.MENUfs);
		Assert.Contains("AdMob init admob-interstitial-id", printed);
		Assert.Contains("Chartboost init", printed);
		Assert.Contains("Facebook init", printed);
		Assert.Contains("Flurry onStartSession", printed);
		Assert.Equal("false", PlayerPrefs.GetString(GameEnums.NoAdsDone));
		Assert.Equal(5, PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs));
		Assert.Equal("MenuPage", host.scene);
		Assert.True(GameObject.Find("GameConfig"));
	}

	[Fact]
	public void MenuCoversTheScreenScalesArtToTheWidthAndSlidesButtonsIn()
	{
		// Set before the wait so the menu lays out for this width; 128 and 320 below are a fifth
		// and a half of 640.
		Screen.width = 640;
		Run("wait 2");
		AssertRect("MenuBg", 0, 0, 640, 720);
		AssertRect("Title_1", 128, 417.6f, 320, 80);
		AssertRect("SettingsBtn", 524.8f, 259.2f, 40, 40);
		Assert.Equal(1f, GameObject.Find("MenuBg").guiTexture.color.a);
		Assert.Equal(0.5f, GameObject.Find("PlayBtn").guiTexture.color.a);
	}

	[Fact]
	public void MenuButtonsOpenTheirPagesButNotWhileAWebViewShows()
	{
		Run("wait 2", "tap SettingsBtn");
		Assert.Equal("SettingPage", host.scene);
		Run("load MenuPage", "wait 2", "tap PlayBtn");
		Assert.Equal("SelectLevelPage", host.scene);
		Run("load MenuPage", "wait 2", "tap store");
		Assert.Equal("StorePage", host.scene);
		// The escape key opens the exit page, and while it shows neither tap may leave the menu.
		Run("load MenuPage", "wait 2", "key escape", "tap PlayBtn", "tap store");
		Assert.Equal("MenuPage", host.scene);
	}

	[Fact]
	public void AchievementsAndLeaderboardSignInFirst()
	{
		// Both taps come before sign-in, so each must ask to authenticate instead of opening its
		// page.
		Assert.Equal(2, Count(Run("wait 2", "tap Achivements", "tap LBoard"), "PlayGameServices authenticate"));
		PlayGameServices.signedIn = true;
		string printed = Run("tap Achivements", "tap LBoard");
		Assert.Contains("PlayGameServices showAchievements", printed);
		Assert.Contains("PlayGameServices showLeaderboard " + GSConfig.LB_1 + " AllTime", printed);
		// A held press must open the achievements only once, not once per frame.
		Hold("Achivements", 5);
		Assert.Equal(1, Count(Run(), "PlayGameServices showAchievements"));
	}

	[Fact]
	public void FacebookLogsInOnceThenAsksToPublishThenPosts()
	{
		// The second tap must not log in again; resetAll clears that before each later case.
		string printed = Run("wait 2", "tap FbBtn", "tap FbBtn");
		Assert.Equal(1, Count(printed, "Facebook loginWithReadPermissions"));
		gameConfigs.resetAll();
		// An open session without publish permission must ask for it rather than post.
		FacebookAndroid.session = true;
		Assert.Contains("Facebook reauthorizeWithPublishPermissions publish_actions", Run("tap FbBtn"));
		gameConfigs.resetAll();
		FacebookAndroid.permissions.Add("publish_actions");
		Assert.Contains("Facebook post Take your sniper shot", Run("tap FbBtn"));
	}

	[Fact]
	public void MenuVisitRunsTheConfigActionsAndTheDismissedAdRequestsTheNext()
	{
		string printed = Run("wait 0.1");
		Assert.Contains("AdMob displayInterstital", printed);
		Assert.Contains("RateMe askToRate", printed);
		Assert.True(GameObject.Find("promo"));
		Assert.Contains("Flurry logEvent Menu", printed);
		Assert.Contains("Analytics sendEventHit pages Menu", printed);
		// The request line must directly precede the dismiss event line in the output.
		Assert.Contains("AdMob requestInterstital admob-interstitial-id" + System.Environment.NewLine + "interstitialDismissingScreenEvent", printed);
	}

	[Fact]
	public void InterstitialWaitsForTheTimerThenChartboostTakesOverPastTheMaximum()
	{
		// Visit one shows the ad; the immediate reload at 258 falls inside the timer and shows
		// none.
		Assert.Contains("AdMob displayInterstital", Run("wait 0.1"));
		Assert.DoesNotContain("AdMob displayInterstital", Run("load MenuPage"));
		// Each wait of 31 seconds outlasts the timer, so visits two to four each show an AdMob ad.
		for (int visit = 2; visit <= 4; visit++)
			Assert.Contains("AdMob displayInterstital", Run("wait 31", "load MenuPage"));
		// A fifth timed visit passes the maximum: AdMob stays silent and Chartboost is expected
		// twice.
		string printed = Run("wait 31", "load MenuPage");
		Assert.DoesNotContain("AdMob displayInterstital", printed);
		Assert.Equal(2, Count(printed, "Chartboost showInterstitial"));
	}

	[Fact]
	public void ChartboostRunsOnlyOnceThreeVisitsWereShownAndNoAdOnceNoAdsIsOwned()
	{
		// Start-up counts as visit one, and the two reloads below are visits two and three, so
		// only the fourth shows Chartboost.
		Run("wait 0.1");
		Assert.DoesNotContain("Chartboost showInterstitial", Run("load MenuPage", "load MenuPage"));
		Assert.Contains("Chartboost showInterstitial", Run("load MenuPage"));
		// Owning no-ads must silence both networks even after the timer has run out.
		PlayerPrefs.SetString(GameEnums.NoAdsDone, "true");
		string printed = Run("wait 31", "load MenuPage");
		Assert.DoesNotContain("Chartboost showInterstitial", printed);
		Assert.DoesNotContain("AdMob displayInterstital", printed);
	}

	[Fact]
	public void PageActionsRunOnlyOnMobileAndForEachPage()
	{
		// Waiting 31 seconds lets the interstitial timer lapse so the level-complete actions can
		// show an ad.
		Run("wait 31");
		gameConfigs.mee.runActions(LoadXML.LEVELCOMPLETE_page, 3);
		string printed = Run();
		Assert.Contains("AdMob displayInterstital", printed);
		Assert.Contains("RateMe askToRate", printed);
		Assert.Contains("Flurry logEvent LevelComplete 3", printed);
		// A page name without its own actions is still logged, built from "Action_", the name and
		// the number.
		gameConfigs.mee.runActions("Share", 3);
		Assert.Contains("Flurry logEvent Action_Share_3", Run("wait 0.1"));
		LoadXML.ForMobile = false;
		printed = Run("load MenuPage");
		Assert.Contains("runActions..You Don't Have Mobile..?", printed);
		Assert.DoesNotContain("AdMob", printed);
	}

	[Fact]
	public void PromoBannerOpensItsLinkOnceAndCloses()
	{
		Run("wait 0.1");
		AssertRect("promo", 128, 288, 853.33f, 426);
		Texture2D picture = LoadXML.promoImage;
		Run("load MenuPage");
		// With no image loaded the banner must not open its close button; restoring the image at
		// 305 lets it appear on the next wait.
		LoadXML.promoImage = null;
		Run("wait 0.1");
		Assert.False(GameObject.Find("promoClose"));
		LoadXML.promoImage = picture;
		Run("wait 0.1");
		// Two taps on the banner open its link only once.
		Assert.Equal(1, Count(Run("tap promo", "tap promo"), "OpenURL " + LoadXML.imgLinkTo));
		Run("tap promoClose");
		Assert.False(GameObject.Find("promo"));
		Assert.False(GameObject.Find("promoClose"));
	}

	[Fact]
	public void StoreQueriesAndBuyingUnpaidFailsAndAsksAgain()
	{
		// Opening the store queries the inventory, which reports no purchases at first.
		Assert.Contains("total purchases: 0", Run("wait 2", "tap store", "wait 2"));
		string printed = Run("tap NoAdsBuyBtn", "wait 0.1");
		Assert.Contains("GoogleIAB purchaseProduct com.calvivia.zombieassassin3d.noads", printed);
		Assert.Contains("GoogleIAB queryInventory", printed);
		// A held buy button must start only one purchase.
		Hold("NoAdsBuyBtn", 10);
		Assert.Equal(1, Count(Run(), "GoogleIAB purchaseProduct"));
		Assert.Contains("GoogleIAB purchaseProduct com.calvivia.zombieassassin3d.unlockalllevels", Run("tap LUnlockBuyBtn"));
		// The unpaid purchase fails, so no-ads stays unowned.
		Assert.Equal("false", PlayerPrefs.GetString(GameEnums.NoAdsDone));
		Run("wait 0.1", "tap HomeBtn");
		Assert.Equal("MenuPage", host.scene);
		Run("wait 2", "tap store", "wait 2", "tap BackBtn");
		Assert.Equal("MenuPage", host.scene);
	}

	[Fact]
	public void OwnedProductsAreRestoredAndStayHiddenWhenTheBuyerComesBack()
	{
		// Both products owned at the store must be restored into the prefs and hide the no-ads
		// button.
		GoogleIAB.owned.Add("com.calvivia.zombieassassin3d.noads");
		GoogleIAB.owned.Add("com.calvivia.zombieassassin3d.unlockalllevels");
		Run("wait 2", "tap store", "wait 2");
		Assert.Equal("true", PlayerPrefs.GetString(GameEnums.NoAdsDone));
		Assert.Equal(8, PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs));
		Assert.False(GameObject.Find("NoAdsBuyBtn"));
		// With the owned list cleared, the saved prefs alone must keep both buttons hidden and
		// print no error on return.
		GoogleIAB.owned.Clear();
		string printed = Run("tap BackBtn", "wait 2", "tap store", "wait 0.05");
		Assert.DoesNotContain("Error", printed);
		Assert.False(GameObject.Find("NoAdsBuyBtn"));
		Assert.False(GameObject.Find("LUnlockBuyBtn"));
	}

	[Fact]
	public void MoreGamesLinksOpenTheStoreOnlyForLongIdsAndBackHides()
	{
		Run("wait 2", "tap store", "wait 2", "tap MoreGameBtn");
		Assert.Equal(LoadXML.moregameLinkNormal, GameObject.Find("GameConfig").GetComponent<WebViewBehavior>().url);
		// Only an id long enough is sent to the market; "short" and a URL with no id open nothing.
		Assert.Contains("OpenURL market://details?id=com.other.game", Run("open http://localhost/go?id=com.other.game"));
		Assert.DoesNotContain("OpenURL", Run("open http://localhost/go?id=short", "open http://localhost/plain"));
		Run("key escape");
		Assert.False(Showing<WebViewBehavior>());
	}

	[Fact]
	public void BackKeyExitDialogLinks()
	{
		Run("wait 2", "key escape");
		Assert.True(Showing<WebViewBehavior2>());
		// Answering no closes the exit page.
		Run("open http://localhost/x?a=no");
		Assert.False(Showing<WebViewBehavior2>());
		Assert.Contains("OpenURL market://details?id=" + gameConfigs.APP_ID, Run("key escape", "open http://localhost/x?a=rateit"));
		// The rate link must not leave the more-games flag set.
		Assert.False(WebViewTest.ismoreGamesShowing);
		Assert.Contains("OpenURL market://details?id=com.other.game", Run("key escape", "open http://localhost/x?a=com.other.game"));
		string printed = Run("open http://localhost/x?a=yes");
		Assert.Contains("OpenURL " + LoadXML.exitGame, printed);
		Assert.Contains("Application.Quit", printed);
		// With the exit link set to "-", yes must open no URL.
		LoadXML.exitGame = "-";
		Assert.DoesNotContain("OpenURL", Run("open http://localhost/x?a=yes"));
	}

	[Fact]
	public void PublicCallsOpenTheStoreOnceUntilResetAndFitTextures()
	{
		Run("wait 2");
		// Two rate calls and one pro call give two store openings: rating opens the store once
		// until resetAll.
		gameConfigs.rateUs();
		gameConfigs.rateUs();
		gameConfigs.buyPro();
		Assert.Equal(2, Count(Run(), "OpenURL market://details?id="));
		gameConfigs.resetAll();
		gameConfigs.rateUs();
		Assert.Equal(1, Count(Run(), "OpenURL market://details?id="));
		// Both dialog answers must clear backClicked.
		gameConfigs.backClicked = true;
		gameConfigs.mee.OnRateClicked();
		Assert.False(gameConfigs.backClicked);
		gameConfigs.backClicked = true;
		gameConfigs.mee.OnRemindMeClicked();
		Assert.False(gameConfigs.backClicked);
		Screen.width = 640;
		// A 600 by 60 inset at width 640 comes back as 300 by 30, keeping the 10:1 ratio.
		GameObject.Find("Title_2").guiTexture.pixelInset = new Rect(0, 0, 600, 60);
		Rect fit = GUIUtils.FindAndFit("Title_2").pixelInset;
		Assert.Equal(300, fit.width, 2);
		Assert.Equal(30, fit.height, 2);
	}
}
