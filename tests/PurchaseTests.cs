using Prime31;
using UnityEngine;
using Xunit;

public class PurchaseTests : EngineTest {
	/// <summary>
	/// Reaches the IAP object by name, as a player's purchase request would; RequireReceiver logs
	/// an error if it lacks the method.
	/// </summary>
	static void Buy (string productId) => GameObject.Find ("IAPPersistentObject").SendMessage ("TryToConsumeProduct", productId);

	[Theory]
	[InlineData ("5000wrongwaydodge", 5000)]
	[InlineData ("50000wrongwaydodge", 50000)]
	[InlineData ("500000wrongwaydodge", 500000)]
	[InlineData ("5000000wrongwaydodge", 5000000)]
	public void GooglePlayBillingStartsAndAPurchaseThatTheStoreGrantsPaysOut (string productId, int cash) {
		var scene = Load ();
		Frames ();
		// The stub answers queryInventory with no purchases and one sku per id, so the four ids
		// set in GameScene give these counts.
		Assert.Contains ("total purchases: 0, total skus: 4", log);
		EasyAmazonAdsManager.bannerShown = true;
		PlayerPrefs.SetInt ("totalCash", 7);
		// The delegate is called without ?., so the test throws unless the IAP object attached a
		// handler during its first frame.
		GoogleIABManager.purchaseSucceededEvent (new GooglePurchase { productId = productId });
		Assert.Equal (7 + cash, PlayerPrefs.GetInt ("totalCash"));
		Assert.True (PlayerPrefs.GetInt ("playerMadeAPurchase") == 1 && !EasyAmazonAdsManager.bannerShown);
		Assert.Contains ("AdMobAndroid.destroyBanner", log);
		// Destroy calls OnDisable, so the unchanged total after the next line shows that no
		// handler still pays out.
		Object.Destroy (scene.shop.gameObject);
		GoogleIABManager.purchaseSucceededEvent?.Invoke (new GooglePurchase { productId = productId });
		Assert.Equal (7 + cash, PlayerPrefs.GetInt ("totalCash"));
	}

	[Fact]
	public void AmazonAsksForTheItemsFiveSecondsAfterStartAndPaysOutWhatTheStoreGrants () {
		Load ("amazon");
		// 98 frames, then 4 more: the item request must not come by 4.9 s but must come by 5.1 s.
		Frames (4.9f);
		Assert.DoesNotContain ("initiateItemDataRequest", log);
		Frames (0.2f);
		Assert.Contains ("unavailable skus: 0, avaiable items: 4", log);
		AmazonIAPManager.purchaseSuccessfulEvent (new AmazonReceipt { sku = "50000wrongwaydodge" });
		Assert.Equal (50000, PlayerPrefs.GetInt ("totalCash"));
	}

	[Fact]
	public void NoKeyMeansNoBillingAndAStoreThatIsNotPaidOrAnUnknownProductGrantsNothing () {
		Load ().shop.googleBase64Key = "";
		Frames ();
		Assert.Contains ("billingNotSupportedEvent", log);
		Assert.DoesNotContain ("queryInventory", log);
		Buy ("5000wrongwaydodge");
		Assert.Contains ("consumePurchaseFailedEvent: ", log);
		PlayerPrefs.SetString ("appstore", "amazon");
		Buy ("5000wrongwaydodge");
		Assert.Contains ("AmazonIAP: purchaseFailedEvent: ", log);
		Assert.Equal (0, PlayerPrefs.GetInt ("playerMadeAPurchase"));
		GoogleIABManager.purchaseSucceededEvent (new GooglePurchase { productId = "unknownProduct" });
		Assert.Equal (0, PlayerPrefs.GetInt ("totalCash"));
	}
}
