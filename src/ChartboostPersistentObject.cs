using UnityEngine;

public class ChartboostPersistentObject : MonoBehaviour {

	void Start () {
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// No ad for the noAds store or after any purchase.
	/// </summary>
	void ShowChartboostAd () {
		if(PlayerPrefs.GetString("appstore")=="noAds"){return;}
		if(PlayerPrefs.GetInt("playerMadeAPurchase")==1){return;}//no ads after a purchase

		Chartboost.ShowInterstitial();
	}

	void ShowChartboostAd_invoked () {
		Invoke("ShowChartboostAd",0.5f);//before the game quits
	}
}
