/*
 * Shows a persistent Amazon banner only when the store is Amazon and no purchase is recorded.
 * Otherwise Start returns early, and the object is neither kept across scenes nor initialised.
 */
using UnityEngine;

public class AmazonAdsPersistentObject : MonoBehaviour {

	public AmazonBannerPlacement amazonBannerPlacement = AmazonBannerPlacement.BANNER_TOP;

	void Start () {

		if(PlayerPrefs.GetString("appstore")=="noAds"){return;}
		if(PlayerPrefs.GetString("appstore")!="amazon"){return;}
		// The purchase routine in IAPPersistentObject sets playerMadeAPurchase to 1.
		if(PlayerPrefs.GetInt("playerMadeAPurchase")==1){return;}//just in case, ad showed up after purchase
		
		DontDestroyOnLoad(gameObject);
		
		Debug.Log("################# Amazon ads ID: "+PlayerPrefs.GetString("amazon_amazonAdsID"));
		EasyAmazonAdsManager.Init(PlayerPrefs.GetString("amazon_amazonAdsID"), AmazonBannerSize.BANNER_SIZE_50_FULL_WIDTH, amazonBannerPlacement, false, false);
		EasyAmazonAdsManager.isFixedSize = true;
		EasyAmazonAdsManager.ShowBanner();
	}

}
