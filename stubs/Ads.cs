// Stand-ins for the ad SDKs (AdMob, Amazon ads, Chartboost) and the objects behind them: they show no ad;
// they keep and print what they were asked.
using UnityEngine;

public static class AdMobAndroid {
	public static bool bannerShown;
	public static void destroyBanner() {
		bannerShown = false;
		Debug.Log("AdMob: banner destroyed");
	}
}

public static class EasyAmazonAdsManager {
	public static bool bannerShown;
	public static void HideBanner() {
		bannerShown = false;
		Debug.Log("Amazon ads: banner hidden");
	}
	public static void ShowBanner() {
		bannerShown = true;
		Debug.Log("Amazon ads: banner shown");
	}
}

// Sits on "AdmobPersistentObject".
public class AdMobBanner : MonoBehaviour {
	public int bannersAsked;
	void CreateAdBanner() {
		bannersAsked++;
		AdMobAndroid.bannerShown = true;
		print("AdMob: banner asked for");
	}
}

// Sits on "ChartboostPersistentObject".
public class ChartboostAds : MonoBehaviour {
	public int adsAsked;
	void ShowChartboostAd() {
		adsAsked++;
		print("Chartboost: ad asked for");
	}
}
