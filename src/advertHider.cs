/*
 * Hides or restores ad banners on enable, keyed by scene index: scene 224 hides them and sets the
 * static loaded flag, and the next enable in any other scene shows them once and clears it.
 */
using UnityEngine;

public class advertHider : MonoBehaviour {
	
	public GameObject admob;
	public GameObject amazon;
	public static bool loaded;
	
	void OnEnable() {
		admob = GameObject.Find("AdmobPersistentObject");
		amazon = GameObject.Find("EasyAmazonAdsManager");
		if(Application.loadedLevel == 224){
			hideBanners();
			loaded = true;
		}
		else if(loaded){
			showBanners();
			loaded = false;
		}
		
	}
	
	public void hideBanners(){
		AdMobAndroid.destroyBanner();
		EasyAmazonAdsManager.HideBanner();
	}
	
	public void showBanners(){
		// The appstore preference picks the provider; any other value shows no banner.
		if(PlayerPrefs.GetString("appstore") == "google"){
			admob.SendMessage("CreateAdBanner");
		}
		else if(PlayerPrefs.GetString("appstore") == "amazon"){
			EasyAmazonAdsManager.ShowBanner();
		}
	}
}
