/*
 * Handles in-app purchases on the Google or Amazon store, chosen by the PlayerPrefs "appstore"
 * value, and survives scene loads. Start initialises Google billing at once, or requests Amazon
 * item data five seconds later. Store callbacks arrive through events hooked in OnEnable and
 * unhooked in OnDisable. Every success path (Google purchase, Google consume or Amazon purchase)
 * ends in DoPurchaseSuccessfulImplementation, which records the purchase, removes the banners and
 * credits cash.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class IAPPersistentObject : MonoBehaviour {

	/// <summary>
	/// The Google IDs are queried once billing is reported as supported, and the Amazon IDs are
	/// sent in the delayed item data request.
	/// </summary>
	public string[] googleIABProductIDs;
	public string[] iTunesProductIDs;
	public string[] amazonProductIDs;

	private bool billingIsSupported = false;
	/// <summary>
	/// Passed to GoogleIAB.init when the store is Google.
	/// </summary>
	public string googleBase64Key=string.Empty;

	void Start () {

		DontDestroyOnLoad(gameObject);

		if(PlayerPrefs.GetString("appstore")=="google"){
			GoogleIAB.init(googleBase64Key);
		}
		else if(PlayerPrefs.GetString("appstore")=="amazon"){
			// Invoke finds the method by its name string, so the string must match
			// GetListOfSKUsFromAmazonServer.
			Invoke("GetListOfSKUsFromAmazonServer",5f);
		}
	}

	void OnEnable()
	{
		// Each += here needs a matching -= in OnDisable, or a re-enabled object would handle each
		// event more than once.
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;

		AmazonIAPManager.itemDataRequestFailedEvent += itemDataRequestFailedEvent;
		AmazonIAPManager.itemDataRequestFinishedEvent += itemDataRequestFinishedEvent;
		AmazonIAPManager.purchaseFailedEvent += purchaseFailedEvent_amazon;
		AmazonIAPManager.purchaseSuccessfulEvent += purchaseSuccessfulEvent;
		AmazonIAPManager.purchaseUpdatesRequestFailedEvent += purchaseUpdatesRequestFailedEvent;
		AmazonIAPManager.purchaseUpdatesRequestSuccessfulEvent += purchaseUpdatesRequestSuccessfulEvent;
		AmazonIAPManager.onSdkAvailableEvent += onSdkAvailableEvent;
		AmazonIAPManager.onGetUserIdResponseEvent += onGetUserIdResponseEvent;
	}
	
	void OnDisable()
	{
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
		
		AmazonIAPManager.itemDataRequestFailedEvent -= itemDataRequestFailedEvent;
		AmazonIAPManager.itemDataRequestFinishedEvent -= itemDataRequestFinishedEvent;
		AmazonIAPManager.purchaseFailedEvent -= purchaseFailedEvent_amazon;
		AmazonIAPManager.purchaseSuccessfulEvent -= purchaseSuccessfulEvent;
		AmazonIAPManager.purchaseUpdatesRequestFailedEvent -= purchaseUpdatesRequestFailedEvent;
		AmazonIAPManager.purchaseUpdatesRequestSuccessfulEvent -= purchaseUpdatesRequestSuccessfulEvent;
		AmazonIAPManager.onSdkAvailableEvent -= onSdkAvailableEvent;
		AmazonIAPManager.onGetUserIdResponseEvent -= onGetUserIdResponseEvent;
	}


	//platform needs to be detected and a corresponding purchase initiated
	//typically the calling script is not a persistent object, hence wont exist after scene change and coroutine wont get a chance to initiate itself
	//hence this persistent object needs to do the job
	private void TryToConsumeProduct(string productIDIN)
	{
		Debug.Log("############"+productIDIN);
		
		// For Amazon this only starts the purchase, and the result returns through
		// purchaseSuccessfulEvent or purchaseFailedEvent_amazon. Any store value other than Amazon
		// or Google does nothing.
		if(PlayerPrefs.GetString("appstore")=="amazon"){
			AmazonIAP.initiatePurchaseRequest(productIDIN);
		}
		else if(PlayerPrefs.GetString("appstore")=="google"){
			// Purchase and consume are issued back to back, and either success event leads to
			// DoPurchaseSuccessfulImplementation.
			GoogleIAB.purchaseProduct(productIDIN);
			GoogleIAB.consumeProduct(productIDIN);
		}
	}
	
	private void TryToRestorePurchases()
	{
		// Only logs; no restore request is made.
		Debug.Log("TryToRestorePurchases() called");
	}



	
	#region billing google
	void billingSupportedEvent()
	{
		Debug.Log("######################### billingSupportedEvent");
		billingIsSupported = true;
		// The inventory query waits for this event, so it runs only after Google confirms billing.
		GoogleIAB.queryInventory(googleIABProductIDs);
	}
	
	
	void billingNotSupportedEvent( string error )
	{
		Debug.Log("######################## billingNotSupportedEvent: " + error);
		billingIsSupported = false;
	}
	
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		// The inventory results are only logged and change neither the saved cash nor the purchase
		// flag.
		Debug.Log( string.Format( "################# queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Utils.logObject( purchases );
		Utils.logObject( skus );
	}
	
	
	void queryInventoryFailedEvent( string error )
	{
		Debug.Log( "queryInventoryFailedEvent: " + error );
	}
	
	
	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		Debug.Log( "purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature );
	}
	
	
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "########################## purchaseSucceededEvent: " + purchase );
		DoPurchaseSuccessfulImplementation(purchase.productId);
	}
	
	
	void purchaseFailedEvent( string error )
	{
		Debug.Log( "purchaseFailedEvent: " + error );
	}
	
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "consumePurchaseSucceededEvent: " + purchase );
		// Consume success calls the same routine as purchase success, and each call credits again.
		DoPurchaseSuccessfulImplementation(purchase.productId);
	}
	#endregion
	
	
	#region billing amazon
	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( "consumePurchaseFailedEvent: " + error );
	}

	void GetListOfSKUsFromAmazonServer() {
		// Runs from Invoke in Start five seconds after launch, and only on the Amazon store.
		AmazonIAP.initiateItemDataRequest(amazonProductIDs);
	}

	void itemDataRequestFailedEvent()
	{
		Debug.Log("############# itemDataRequestFailedEvent() called");
		AmazonIAP.Log( "itemDataRequestFailedEvent" );
	}
	
	
	void itemDataRequestFinishedEvent( List<string> unavailableSkus, List<AmazonItem> availableItems )
	{
		Debug.Log("############# itemDataRequestFinishedEvent() called");
		// The counts are only logged; the item data is not stored.
		AmazonIAP.Log( "itemDataRequestFinishedEvent. unavailable skus: " + unavailableSkus.Count + ", avaiable items: " + availableItems.Count );
	}
	
	
	void purchaseFailedEvent_amazon( string reason )
	{
		AmazonIAP.Log( "purchaseFailedEvent: " + reason );
		// Amazon failures reach the unsuccessful-purchase hook, while Google failures in
		// purchaseFailedEvent are only logged.
		DoThingsWhenIAPUnsuccessfulOrCancelled();
	}
	
	
	void purchaseSuccessfulEvent( AmazonReceipt receipt )
	{
		AmazonIAP.Log( "purchaseSuccessfulEvent: " + receipt );
		
		// Amazon credits by the receipt's sku, matched against the same product IDs as Google.
		DoPurchaseSuccessfulImplementation(receipt.sku);
	}
	
	
	void purchaseUpdatesRequestFailedEvent()
	{
		AmazonIAP.Log( "purchaseUpdatesRequestFailedEvent" );
	}
	
	
	void purchaseUpdatesRequestSuccessfulEvent( List<string> revokedSkus, List<AmazonReceipt> receipts )
	{
		// Each receipt is logged on its own line, and revoked items leave the saved cash
		// unchanged.
		AmazonIAP.Log( "purchaseUpdatesRequestSuccessfulEvent. revoked skus: " + revokedSkus.Count );
		foreach( var r in receipts )
			AmazonIAP.Log( r.ToString() );
	}
	
	
	void onSdkAvailableEvent( bool isTestMode )
	{
		AmazonIAP.Log( "################### onSdkAvailableEvent. isTestMode: " + isTestMode );
	}
	
	
	void onGetUserIdResponseEvent( string userId )
	{
		AmazonIAP.Log( "onGetUserIdResponseEvent: " + userId );
	}
	#endregion




	private void DoPurchaseSuccessfulImplementation(string productIDIN){
		// This flag makes AmazonAdsPersistentObject skip its banner on later starts, and both
		// banners are removed now as well.
		PlayerPrefs.SetInt("playerMadeAPurchase",1);
		EasyAmazonAdsManager.HideBanner();
		AdMobAndroid.destroyBanner();

		// Only the four listed IDs add cash to the saved total: with 1200 saved, the first adds
		// 5000 for 6200. Any other ID only sets the flag and removes the banners.
		if(productIDIN=="5000wrongwaydodge")
		{
			PlayerPrefs.SetInt("totalCash",PlayerPrefs.GetInt("totalCash")+5000);
		}
		else if(productIDIN=="50000wrongwaydodge")
		{
			PlayerPrefs.SetInt("totalCash",PlayerPrefs.GetInt("totalCash")+50000);
		}
		else if(productIDIN=="500000wrongwaydodge")
		{
			PlayerPrefs.SetInt("totalCash",PlayerPrefs.GetInt("totalCash")+500000);
		}
		else if(productIDIN=="5000000wrongwaydodge")
		{
			PlayerPrefs.SetInt("totalCash",PlayerPrefs.GetInt("totalCash")+5000000);
		}
	}
	
	private void DoThingsWhenIAPUnsuccessfulOrCancelled(){

	}
}
