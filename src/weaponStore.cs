/*
 * Sells three weapons for stars stored in PlayerPrefs. Each buy method shows storePanel when the
 * player cannot afford the weapon, or else the confirm panel with that weapon's yes button. The
 * matching final-buy method then deducts the price, records ownership and selection, and calls
 * buttonsOff. Start applies the owned-state UI to weapons already bought, and Update reloads stars
 * every frame.
 */
using UnityEngine;

public class WeaponStore : MonoBehaviour {
	public int stars;
	public dfPanel storePanel;
	public dfPanel messagePanel;
	public dfLabel messagePanelText;
	
	public dfLabel price_1;
	public dfLabel price_2;
	public dfLabel price_3;
	
	public dfButton weapon_1;
	public dfEventBinding weapon_1_Event;
	
	public dfButton weapon_2;
	public dfEventBinding weapon_2_Event;
	
	public dfButton weapon_3;
	public dfEventBinding weapon_3_Event;
	
	public dfButton yes_W1;
	public dfButton yes_W2;
	public dfButton yes_W3;
	
	/// <summary>
	/// Price labels are looked up by tag here, replacing any assigned in the inspector.
	/// </summary>
	void Start(){
		price_1 = GameObject.FindGameObjectWithTag("Price_1").GetComponent<dfLabel>();
		price_2 = GameObject.FindGameObjectWithTag("Price_2").GetComponent<dfLabel>();
		price_3 = GameObject.FindGameObjectWithTag("Price_3").GetComponent<dfLabel>();
		stars = PlayerPrefs.GetInt("stars");
		if(PlayerPrefs.GetInt("Lep_HasSGun") == 1){
			weapon_1_Event.enabled = false;
			weapon_1.IsEnabled = true;
			price_1.IsVisible = false;
			// buttonsOff also sets Time.timeScale to 1, so opening the store with any weapon owned
			// unpauses the game.
			buttonsOff();
		}
		if(PlayerPrefs.GetInt("Lep_HasMGun") == 1){
			weapon_2_Event.enabled = false;
			weapon_2.IsEnabled = true;
			price_2.IsVisible = false;
			buttonsOff();
		}
		if(PlayerPrefs.GetInt("Lep_HasRGun") == 1){
			weapon_3_Event.enabled = false;
			weapon_3.IsEnabled = true;
			price_3.IsVisible = false;
			buttonsOff();
		}
	}
	
	void Update(){
		 stars = PlayerPrefs.GetInt("stars");
	}
	
	public void sGunBuy() {
		messagePanelText.Text = "500";
		if(stars < 500){
			storePanel.IsVisible = true;
		}
		if(stars >= 500){
			messagePanel.IsVisible = true;
			yes_W1.IsVisible = true;
		}
	}
	
	public void mGunBuy() {
		messagePanelText.Text = "1000";
		if(stars < 1000){
			storePanel.IsVisible = true;
		}
		if(stars >= 1000){
			messagePanel.IsVisible = true;
			yes_W2.IsVisible = true;
		}
	}
	
	public void rocketBuy() {
		messagePanelText.Text = "3000";
		if(stars < 3000){
			storePanel.IsVisible = true;
		}
		if(stars >= 3000){
			messagePanel.IsVisible = true;
			yes_W3.IsVisible = true;
		}
	}
	
	public void sgunFinalBuy(){
		// Subtracts without checking funds; sGunBuy shows yes_W1 only when stars is at least 500.
		// Example: 700 stars leaves 200.
		stars = stars - 500;
		PlayerPrefs.SetInt("stars", stars);
		// Both keys get the weapon number: 1 here, 2 in mgunFinalBuy and 3 in rocketFinalBuy.
		PlayerPrefs.SetInt("Lep_WeaponIs", 1);
		PlayerPrefs.SetInt("Lep_SelectedWeapon", 1);
		PlayerPrefs.SetInt("Lep_HasSGun", 1);
		weapon_1_Event.enabled = false;
		weapon_1.IsEnabled = true;
		price_1.IsVisible = false;
		buttonsOff();
		
		lep_Mover.sGunSelected = true;
	}
	
	public void mgunFinalBuy(){
		stars = stars - 1000;
		PlayerPrefs.SetInt("stars", stars);
		PlayerPrefs.SetInt("Lep_WeaponIs", 2);
		PlayerPrefs.SetInt("Lep_SelectedWeapon", 2);
		PlayerPrefs.SetInt("Lep_HasMGun", 1);
		weapon_2_Event.enabled = false;
		weapon_2.IsEnabled = true;
		price_2.IsVisible = false;
		buttonsOff();
		
		lep_Mover.mGunSelected = true;
	}
	
	public void rocketFinalBuy(){
		stars = stars - 3000;
		PlayerPrefs.SetInt("stars", stars);
		PlayerPrefs.SetInt("Lep_WeaponIs", 3);
		PlayerPrefs.SetInt("Lep_SelectedWeapon", 3);
		PlayerPrefs.SetInt("Lep_HasRGun", 1);
		price_3.IsVisible = false;
		weapon_3_Event.enabled = false;
		weapon_3.IsEnabled = true;
		buttonsOff();
		
		lep_Mover.rGunSelected = true;
	}
	
	public void buttonsOff(){
		yes_W1.IsVisible = false;
		yes_W2.IsVisible = false;
		yes_W3.IsVisible = false;
		messagePanel.IsVisible = false;
		UnPause();
	}
	
	/// <summary>
	/// Pauses by setting Time.timeScale to 0; UnPause and buttonsOff restore it to 1.
	/// </summary>
	public void pause(){
		Time.timeScale = 0;
	}
	
	public void UnPause(){
		Time.timeScale = 1;
	}
}
