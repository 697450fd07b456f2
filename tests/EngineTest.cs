using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from an empty scene and clear ad plug-ins, and reads what was printed.
public abstract class EngineTest {
	readonly StringWriter output = new StringWriter ();

	protected EngineTest () {
		Host.Reset ();
		Chartboost.interstitialsShown = AppLovin.interstitialsShown = 0;
		EasyAmazonAdsManager.bannerShown = false;
		Console.SetOut (output);
	}

	protected string log => output.ToString ();

	protected static GameScene Load (string appstore = "google", int purchased = 0) {
		PlayerPrefs.SetInt ("playerMadeAPurchase", purchased);
		var scene = new GameScene ();
		// The store is set after construction but still before the first frame, which is when
		// StoreSettings.Awake copies it into PlayerPrefs.
		scene.settings.appstore = appstore;
		return scene;
	}

	protected static void Frames (float seconds = GameScene.frame) { GameScene.Run (seconds); }

	protected static void Pointer (float x, float y, bool held) {
		Host.Pointer (x, y, held);
		Frames ();
	}
}
