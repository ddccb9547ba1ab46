using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Host {
	/// <summary>
	/// Creates three labels tagged Price_1 to Price_3 first. The store's price_1 to price_3 are
	/// never assigned here, yet they are read after the first frame, so the store fills them from
	/// these tags itself.
	/// </summary>
	WeaponStore Store() {
		for (int i = 1; i <= 3; i++) new GameObject("Price") { tag = "Price_" + i }.AddComponent<dfLabel>();
		var store = new GameObject("Store").AddComponent<WeaponStore>();
		store.storePanel = Control<dfPanel>(false);
		store.messagePanel = Control<dfPanel>(false);
		store.messagePanelText = Control<dfLabel>();
		store.weapon_1 = Control<dfButton>();
		store.weapon_2 = Control<dfButton>();
		store.weapon_3 = Control<dfButton>();
		// Panels and confirm buttons start hidden and the weapon buttons start disabled. That way
		// any visibility or enabling seen after the first frame was done by the store.
		store.weapon_1.IsEnabled = store.weapon_2.IsEnabled = store.weapon_3.IsEnabled = false;
		store.weapon_1_Event = Control<dfEventBinding>();
		store.weapon_2_Event = Control<dfEventBinding>();
		store.weapon_3_Event = Control<dfEventBinding>();
		store.yes_W1 = Control<dfButton>(false);
		store.yes_W2 = Control<dfButton>(false);
		store.yes_W3 = Control<dfButton>(false);
		Run(Dt);
		return store;
	}

	[Fact]
	public void Job14_owned_weapons_show_as_owned_and_a_buy_spends_stars_and_selects() {
		// Owns the M gun and has 499 stars, one short of the 500 shown as the S gun's price below.
		PlayerPrefs.SetInt("Lep_HasMGun", 1);
		PlayerPrefs.SetInt("stars", 499);
		var store = Store();
		// The owned weapon 2 has its event binding off and its price hidden, and its button is
		// enabled. Weapon 1 is not owned, so its binding and price stay on and its button stays
		// disabled.
		Assert.False(store.weapon_2_Event.enabled || store.price_2.IsVisible);
		Assert.True(store.weapon_2.IsEnabled);
		Assert.True(store.weapon_1_Event.enabled && store.price_1.IsVisible && !store.weapon_1.IsEnabled);

		// With 499 stars the buy is refused. The store panel stays up, no confirm appears, and the
		// message text holds "500".
		store.sGunBuy();
		Assert.True(store.storePanel.IsVisible);
		Assert.False(store.messagePanel.IsVisible || store.yes_W1.IsVisible);
		Assert.Equal("500", store.messagePanelText.Text);

		PlayerPrefs.SetInt("stars", 500);
		store.storePanel.IsVisible = false;
		Run(Dt);
		// pause sets timeScale to 0, and the final buy later sets it back to 1.
		store.pause();
		Assert.Equal(0, Time.timeScale);
		// With exactly 500 stars the buy hides the store and shows the message panel with its yes
		// button. The final buy then spends all 500 stars and saves the owned, selected and weapon
		// keys as 1. It also hides weapon 1's price, binding and message, and sets the static
		// sGunSelected.
		store.sGunBuy();
		Assert.True(store.messagePanel.IsVisible && store.yes_W1.IsVisible && !store.storePanel.IsVisible);
		store.sgunFinalBuy();
		Assert.Equal(0, PlayerPrefs.GetInt("stars"));
		Assert.Equal(new[] { 1, 1, 1 }, new[] { "Lep_HasSGun", "Lep_SelectedWeapon", "Lep_WeaponIs" }.Select(PlayerPrefs.GetInt));
		Assert.False(store.price_1.IsVisible || store.weapon_1_Event.enabled || store.messagePanel.IsVisible || store.yes_W1.IsVisible);
		Assert.True(lep_Mover.sGunSelected);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Job15_stage_buttons_open_up_to_the_saved_stage_and_load_their_scenes() {
		// A saved stageIs of 3 opens buttons 1 to 3. Button 0 and button 4 stay disabled. Only the
		// first five of the 21 buttons are checked.
		PlayerPrefs.SetInt("stageIs", 3);
		var chartboost = new GameObject("ChartboostPersistentObject").AddComponent<ChartboostAds>();
		var select = new GameObject("Stages").AddComponent<stages>();
		select.stageButton = Enumerable.Range(0, 21).Select(i => Control<dfButton>()).ToArray();
		foreach (var button in select.stageButton) button.IsEnabled = false;
		Run(Dt);
		Assert.Equal(new[] { false, true, true, true, false }, select.stageButton.Take(5).Select(b => b.IsEnabled));
		// Each load call is checked against the name or number it requests.
		select.loadScene_05();
		Assert.Equal("GameScene5", Application.levelRequested);
		select.loadGame();
		Assert.Equal("GameScene", Application.levelRequested);
		select.gameSelect();
		Assert.Equal(102, Application.levelRequested);
		select.exitGame();
		Assert.Equal(1, chartboost.adsAsked);
		Run(2.9f);
		Assert.False(Application.quitRequested);
		Run(0.2f);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void Job16_exit_button_fader_and_loading() {
		// The store is set to "ios", and after one second the exit button is both hidden and
		// disabled.
		PlayerPrefs.SetString("appstore", "ios");
		var switcher = new GameObject("Switcher").AddComponent<ButtonSwitcher>();
		switcher.exitButton = Control<dfButton>();
		var fader = new GameObject("Fader").AddComponent<Panel_Fader>();
		fader.stagePanel = Control<dfScrollPanel>();
		// The fader's panel starts at opacity 0.5 and is at 1 after the first second.
		fader.stagePanel.Opacity = 0.5f;
		var loader = new GameObject("Loader").AddComponent<loading>();
		loader.loadingTexture = Control<dfTextureSprite>(false);
		Run(1);
		Assert.False(switcher.exitButton.IsVisible || switcher.exitButton.IsEnabled);
		Assert.Equal(1, fader.stagePanel.Opacity);
		// fadeIn takes the opacity from 1 to 0.5 in 0.25 s, a rate of about 2 per second, and it
		// is at 0 within the next second. fadeOut raises it above 0 within one frame.
		fader.fadeIn();
		Run(0.25f);
		Assert.Equal(0.5f, fader.stagePanel.Opacity, 3);
		Run(1);
		Assert.Equal(0, fader.stagePanel.Opacity);
		fader.fadeOut();
		Run(Dt);
		Assert.True(fader.stagePanel.Opacity > 0);
		loader.showLoading();
		Assert.True(loader.loadingTexture.IsVisible);
	}

	[Fact]
	public void Job16_the_level_screen_hides_the_banners_and_the_next_scene_shows_the_stores_banner() {
		// Sets both banners as shown before any scene starts.
		var admob = new GameObject("AdmobPersistentObject").AddComponent<AdMobBanner>();
		new GameObject("EasyAmazonAdsManager");
		AdMobAndroid.bannerShown = EasyAmazonAdsManager.bannerShown = true;
		// Mimics a scene start: it sets the loaded level and the app store, then creates a fresh
		// advertHider.
		void Scene(int level, string store) {
			Application.loadedLevel = level;
			PlayerPrefs.SetString("appstore", store);
			new GameObject("Hider").AddComponent<advertHider>();
		}
		// Starting level 224 hides both banners. Level 225 under "google" shows the AdMob banner
		// and asks for it once.
		Scene(224, "google");
		Assert.False(AdMobAndroid.bannerShown || EasyAmazonAdsManager.bannerShown);
		Scene(225, "google");
		Assert.True(AdMobAndroid.bannerShown && admob.bannersAsked == 1);
		Scene(224, "amazon");
		Scene(226, "amazon");
		Scene(227, "google");
		Assert.True(EasyAmazonAdsManager.bannerShown);
		Assert.Equal(1, admob.bannersAsked);
	}

	[Fact]
	public void Job17_level_started_events_name_the_world_and_stage() {
		// The hero's component is added while its object is inactive. Activating the object with
		// level 130 logs the first event, and the explicit call after the level changes to 105
		// logs the second.
		var flurry = new GameObject("FlurryPersistantObject").AddComponent<FlurryEvents>();
		Application.loadedLevel = cj_Stages.reachedStage = 130;
		var hero = new GameObject("GH");
		hero.SetActive(false);
		hero.AddComponent<flurryGH>();
		hero.SetActive(true);
		Application.loadedLevel = cj_Stages.reachedStage = 105;
		Run(Dt);
		hero.GetComponent<flurryGH>().Flurry_SceneHasStarted();

		var level = new GameObject("Level").AddComponent<flurryLevelScrip>();
		// locker is cleared before each call so that every scene logs. Scenes 6, 20 and 26 are
		// expected to name stages 1 - 5, 1 - 19 and 2 - 5.
		foreach (int scene in new[] { 6, 20, 26 }) {
			Application.loadedLevel = scene;
			flurryLevelScrip.locker = false;
			Run(Dt);
			level.Flurry_SceneHasStarted();
		}
		Assert.Equal(new[] {
			"2 GH_World 2 - 130 GEOH Level started", "1 GH_World 1 - 105 GEOH Level started",
			"Level 1 - 5 started", "Level 1 - 19 started", "Level 2 - 5 started" }, flurry.events);
	}
}
