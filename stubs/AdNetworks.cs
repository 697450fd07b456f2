// Stand-ins for the Chartboost and AppLovin ad networks: no ad is fetched; an interstitial is printed and counted.
using System;

public static class Chartboost {
	public static int interstitialsShown;

	public static void ShowInterstitial () {
		interstitialsShown++;
		Console.WriteLine ("Chartboost shows an interstitial");
	}
}

public static class AppLovin {
	public static int interstitialsShown;

	public static void ShowInterstitial () {
		interstitialsShown++;
		Console.WriteLine ("AppLovin shows an interstitial");
	}
}
