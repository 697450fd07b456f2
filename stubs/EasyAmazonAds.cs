// Stand-in for the Amazon banner plug-in (EasyAmazonAdsManager): no ad is fetched; it prints and keeps whether its banner shows.
using System;

public enum AmazonBannerSize { BANNER_SIZE_50_FULL_WIDTH }

public enum AmazonBannerPlacement { BANNER_TOP }

public static class EasyAmazonAdsManager {
	public static bool isFixedSize;
	public static bool bannerShown;

	public static void Init (string adsID, AmazonBannerSize size, AmazonBannerPlacement placement, bool testMode, bool logging) {
		Console.WriteLine ("EasyAmazonAdsManager.Init " + adsID + " " + placement);
	}
	public static void ShowBanner () { Console.WriteLine ("EasyAmazonAdsManager.ShowBanner"); bannerShown = true; }
	public static void HideBanner () { Console.WriteLine ("EasyAmazonAdsManager.HideBanner"); bannerShown = false; }
}
