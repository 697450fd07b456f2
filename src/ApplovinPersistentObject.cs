/*
 * Keeps its object across scene loads and shows an AppLovin interstitial unless the store is noAds
 * or a purchase was made.
 */
using UnityEngine;

public class ApplovinPersistentObject : MonoBehaviour {

	void Start () {
		DontDestroyOnLoad(gameObject);
	}

	void ShowAd () {
		if(PlayerPrefs.GetString("appstore")=="noAds"){return;}
		if(PlayerPrefs.GetInt("playerMadeAPurchase")==1){return;}//no ads after a purchase

		AppLovin.ShowInterstitial();
	}
}
