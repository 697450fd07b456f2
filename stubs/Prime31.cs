// Stand-in for Prime31's billing plug-ins (GoogleIAB, AmazonIAP) and AdMobAndroid. No store is reached: they answer as
// for a player who has not paid. The events are plain delegates, so that only a test's own call raises a success.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prime31 {
	public class GooglePurchase {
		public string productId;
		public override string ToString () => "GooglePurchase " + productId;
	}

	public class GoogleSkuInfo {
		public string productId;
		public override string ToString () => "GoogleSkuInfo " + productId;
	}

	public static class GoogleIABManager {
		public static Action billingSupportedEvent;
		public static Action<string> billingNotSupportedEvent, queryInventoryFailedEvent, purchaseFailedEvent, consumePurchaseFailedEvent;
		public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static Action<GooglePurchase> purchaseSucceededEvent, consumePurchaseSucceededEvent;
	}

	/// <summary>
	/// Each call prints, then raises its answer event before it returns. The real plug-in answers
	/// later, once the store replies.
	/// </summary>
	public static class GoogleIAB {
		public static void init (string publicKey) {
			Console.WriteLine ("GoogleIAB.init");
			if (publicKey == "") GoogleIABManager.billingNotSupportedEvent?.Invoke ("no public key");
			else GoogleIABManager.billingSupportedEvent?.Invoke ();
		}
		public static void queryInventory (string[] skus) {
			Console.WriteLine ("GoogleIAB.queryInventory " + string.Join (", ", skus));
			GoogleIABManager.queryInventorySucceededEvent?.Invoke (new List<GooglePurchase> (), skus.Select (s => new GoogleSkuInfo { productId = s }).ToList ());
		}
		public static void purchaseProduct (string sku) {
			Console.WriteLine ("GoogleIAB.purchaseProduct " + sku);
			GoogleIABManager.purchaseFailedEvent?.Invoke ("the player did not pay for " + sku);
		}
		public static void consumeProduct (string sku) {
			Console.WriteLine ("GoogleIAB.consumeProduct " + sku);
			GoogleIABManager.consumePurchaseFailedEvent?.Invoke ("no purchase of " + sku + " to consume");
		}
	}

	public class AmazonItem {
		public string sku;
	}

	public class AmazonReceipt {
		public string sku;
		public override string ToString () => "AmazonReceipt " + sku;
	}

	public static class AmazonIAPManager {
		public static Action itemDataRequestFailedEvent, purchaseUpdatesRequestFailedEvent;
		public static Action<List<string>, List<AmazonItem>> itemDataRequestFinishedEvent;
		public static Action<string> purchaseFailedEvent, onGetUserIdResponseEvent;
		public static Action<AmazonReceipt> purchaseSuccessfulEvent;
		public static Action<List<string>, List<AmazonReceipt>> purchaseUpdatesRequestSuccessfulEvent;
		public static Action<bool> onSdkAvailableEvent;
	}

	/// <summary>
	/// As with GoogleIAB, the answer event is raised during the call rather than after a store
	/// reply.
	/// </summary>
	public static class AmazonIAP {
		public static void initiateItemDataRequest (string[] skus) {
			Console.WriteLine ("AmazonIAP.initiateItemDataRequest " + string.Join (", ", skus));
			AmazonIAPManager.itemDataRequestFinishedEvent?.Invoke (new List<string> (), skus.Select (s => new AmazonItem { sku = s }).ToList ());
		}
		public static void initiatePurchaseRequest (string sku) {
			Console.WriteLine ("AmazonIAP.initiatePurchaseRequest " + sku);
			AmazonIAPManager.purchaseFailedEvent?.Invoke ("the player did not pay for " + sku);
		}
		public static void Log (string message) { Console.WriteLine ("AmazonIAP: " + message); }
	}

	public static class Utils {
		public static void logObject (object obj) {
			Console.WriteLine (obj is System.Collections.IEnumerable list ? "[" + string.Join (", ", list.Cast<object> ()) + "]" : obj);
		}
	}

	public static class AdMobAndroid {
		public static void destroyBanner () { Console.WriteLine ("AdMobAndroid.destroyBanner"); }
	}
}
