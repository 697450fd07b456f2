/*
 * Checks the ads and store links of a freshly loaded GameScene through what the stubs count and
 * print: the exit interstitial followed by a delayed quit, the AppLovin interstitial in the menu,
 * the more-games and rate links, and the Amazon banner.
 */
using UnityEngine;
using Xunit;

public class AdsTests : EngineTest {
	[Fact]
	public void ExitShowsTheInterstitialThenQuitsAndTheBestIsSaved () {
		var game = Load ().manager;
		Frames ();
		game.best = 321;
		game.adsCaller.ShowChartBoostOnExit ();
		Frames (1.9f);
		// At 1.9 s, which is 38 frames after the call, the interstitial has shown but the game
		// still runs; the 4 frames that follow must bring the quit.
		Assert.True (Chartboost.interstitialsShown == 1 && !Host.quit);
		Frames (0.2f);
		Assert.True (Host.quit);
		Assert.Equal (321, PlayerPrefs.GetInt ("best"));
	}

	[Theory]
	[InlineData ("google", 0, 1)]
	[InlineData ("google", 1, 0)]
	[InlineData ("noAds", 0, 0)]
	public void TheMenuShowsTheAppLovinInterstitialAtStart (string appstore, int purchased, int interstitials) {
		// The flag is set before the first frame, so it is in place when the scene's Start methods
		// run.
		Load (appstore, purchased).manager.isMenu = true;
		Frames ();
		Assert.Equal (interstitials, AppLovin.interstitialsShown);
	}

	[Theory]
	[InlineData ("google", "googlePlay")]
	[InlineData ("amazon", "amazon")]
	[InlineData ("ios", "ios")]
	[InlineData ("other", null)]
	public void MoreGamesAndRateOpenTheConfiguredStoresLinksAndLogAnyOtherStore (string appstore, string page) {
		var game = Load (appstore).manager;
		Frames ();
		game.adsCaller.MoreGame ();
		game.adsCaller.RateGame ();
		// For a known store the log must end with the more-games line for that store's key, then
		// the OpenURL line for the matching rate link. For any other store the test expects only
		// the store name, printed by each call.
		Assert.EndsWith (page == null ? "other\nother\n" : "moreGamesPage_" + page + "\nApplication.OpenURL https://example.com/rateGameLink_" + page + "\n", log);
		Assert.Equal (page != null, log.Contains ("OpenURL"));
	}

	[Theory]
	[InlineData ("amazon", 0, true)]
	[InlineData ("amazon", 1, false)]
	[InlineData ("google", 0, false)]
	public void TheAmazonBannerShowsForTheAmazonStoreWithNoPurchase (string appstore, int purchased, bool shown) {
		Load (appstore, purchased);
		Frames ();
		Assert.Equal (shown, EasyAmazonAdsManager.bannerShown);
	}
}
