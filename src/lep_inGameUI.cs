/*
 * In-level HUD and flow. Start loads ammo and sets the title, and 1.5 seconds later a fade-in
 * begins. Each frame Update reloads stars and ammo from PlayerPrefs, draws the key and heart
 * icons, and shows the game-over or win panel while disabling the player script. Other objects
 * drive it through the messages beenHit, haveWon, haveDied, AddBit, normalGun and mGun. Scenes are
 * loaded by build index.
 */
using UnityEngine;
using dfTools;

public class lep_inGameUI : MonoBehaviour {
	
	public GameObject CBPersistentObject;
	public GameObject doorScript;
	public dfPanel startingPanel;
	public dfPanel message_Panel;
	public dfPanel GO_Panel;
	public dfPanel WIN_Panel;
	public dfSprite topBlackBG;
	public dfSprite bottomBlackBG;
	public dfLabel staqeText;
	public bool started;
	
	public bool win;
	public bool died;
	public bool hasFaded;
	public bool startInvoke;
	public bool world1End;
	
	public MonoBehaviour playerScript;
	
	/// <summary>
	/// key and ammo are static so other scripts can reach them without a reference. Start resets
	/// key to zero.
	/// </summary>
	public static int key;
	public int stars;
	public static int ammo;
	public int lvl;
	
	public dfSprite heart1;
	public dfSprite heart2;
	public dfSprite heart3;
	public dfSprite key_1;
	public dfSprite key_2;
	public dfLabel starsCounter;
	public dfLabel ammoCounter;
	
	public int lifes = 2;
	
	/// <summary>
	/// Entries 0 and 1 choose the stage offset for the title, so the array needs at least two
	/// entries.
	/// </summary>
	public bool[] worldIs;
	
	public dfButton mGunButton;
	public  dfButton normalGunButton;
	// Use this for initialization
	void Start () {

		Invoke ("hasFadedPanel", 1.5f);
		playerScript = GameObject.FindGameObjectWithTag("Player").GetComponent<lep_Mover>();
		playerScript.enabled = true;
		lastLife = false;
		ammo = PlayerPrefs.GetInt("Lep_Ammo");
		
		CBPersistentObject = GameObject.Find("ChartboostPersistentObject");
		doorScript = GameObject.FindGameObjectWithTag("Goal");
		key = 0;
		
		if (worldIs[0])
		{
			lvl = Application.loadedLevel;
			// Example: scene index 230 in world 1 shows "Stage 1 - 6", and world 2 subtracts 244
			// instead.
			lvl = lvl - 224 ;
			staqeText.Text = ("Stage 1 - " + lvl);
		}
		if (worldIs[1])
		{
			lvl = Application.loadedLevel;
			lvl = lvl - 244 ;
			staqeText.Text = ("Stage 2 - " + lvl);
		}
	}
	
	// Update is called once per frame
	void Update () {

		stars = PlayerPrefs.GetInt("stars");
		ammo = PlayerPrefs.GetInt("Lep_Ammo");
		
        starsCounter.Text = stars.ToString();
		ammoCounter.Text = ammo.ToString();

		// Pressing N loads the next build index.
		if (Input.GetKeyDown(KeyCode.N)){
			int l = Application.loadedLevel;
			l++;
			Application.LoadLevel(l);
		}
	
	
		if (key >= 1){
			key_1.IsVisible = true;
			}
		
		if (key >= 2){
			key_2.IsVisible = true;
		}
		
		// A negative key count is clamped to 0 and both key icons are hidden.
		if (key <= 0){
			key = 0;
			key_1.IsVisible = false;
			key_2.IsVisible = false;
		}
		
		// More than 3 lives is clamped to 3. lastLife is true only when one heart is left.
		if (lifes >= 3){
			lifes = 3;
			heart3.IsVisible = true;
			heart2.IsVisible = true;
			heart1.IsVisible = true;
			
			lastLife = false;
		}
		
		if (lifes == 2 ){
			heart3.IsVisible = false;
			heart2.IsVisible = true;
			heart1.IsVisible = true;
			
			lastLife = false;
		}
		
		if (lifes == 1 ){
			heart3.IsVisible = false;
			heart2.IsVisible = false;
			heart1.IsVisible = true;
			
			lastLife = true;
		}
		
		
		// died acts as a latch, so the ad message is sent once. haveDied sets died directly, which
		// skips this message.
		if (lifes <= 0 && !died){
			died = true;
			heart3.IsVisible = false;
			heart2.IsVisible = false;
			heart1.IsVisible = false;
			CBPersistentObject.SendMessage("ShowChartboostAd");
		}
		
		if (died){
			disablePlayerScript();
			GO_Panel.IsVisible = true;
			GO_Panel.Opacity += 1 * Time.deltaTime;
		}
		
		if (win){
			disablePlayerScript();
			WIN_Panel.IsVisible = true;
			WIN_Panel.Opacity += 1 * Time.deltaTime;
		}

		// Once hasFadedPanel runs, the bars and title fade by one unit per second. startInvoke
		// makes sure hasStarted is scheduled only once, 2 seconds later.
		if (hasFaded && !started){
			topBlackBG.Opacity -= 1 * Time.deltaTime;
			bottomBlackBG.Opacity -= 1 * Time.deltaTime;
			staqeText.Opacity -= 1 * Time.deltaTime;
			if (!startInvoke){
				startInvoke = true;
				Invoke ("hasStarted", 2);
				}
		}
	}
	
	public void normalGun(){
		normalGunButton.IsVisible = true;
		mGunButton.IsVisible = false;
	}
	public void mGun(){
		normalGunButton.IsVisible = false;
		mGunButton.IsVisible = true;
	}
	
	public void messageUpdate(){
		message_Panel.IsVisible = false;
	}
	
	public void next(){
		
		// When world1End is set, next marks the world done and goes to scene 224 instead of the
		// next index.
		if (!world1End){
			int l = Application.loadedLevel;
			l++;
			Application.LoadLevel(l);
		}
		else{
			backToLevels();
		}
		
	}
	
	public void backToLevels(){
		 Lep_Main_UI.worldDone = true;
		Application.LoadLevel(224); 

	}
	
	public void loadMain(){
		Application.LoadLevel(224); 
	}
	
	public void selectGame(){
		Application.LoadLevel(102); 
	}
	
	public void buySkip(){
		// A skip costs 30 saved stars. It sends stageUnlocker to the Goal-tagged object and moves
		// on after 0.5 seconds. With fewer stars, the message panel shows for 2 seconds.
		if (PlayerPrefs.GetInt("stars") >= 30){
			int starsLeft = PlayerPrefs.GetInt("stars");
			starsLeft = starsLeft - 30;
			PlayerPrefs.SetInt("stars", starsLeft);
			this.doorScript.SendMessage("stageUnlocker");
			Invoke ("next", 0.5f);
		}
		else if (PlayerPrefs.GetInt("stars") < 30){
			print ("Not Enough Stars");
			message_Panel.IsVisible = true;
			Invoke ("messageUpdate", 2f);
		}
	}

	private void hasFadedPanel(){
		hasFaded = true;
		
		startingPanel.SendToBack();
	}

	private void hasStarted(){
		started = true;
		startingPanel.IsVisible = false;
		startingPanel.IsEnabled = false;
	}
	
	public void haveWon(){
		win = true;	
	}
	
	public void haveDied(){
		died = true;
	}
	
	/// <summary>
	/// Only lowers the count. Update turns the new count into hearts, and zero into game over.
	/// </summary>
	public void beenHit(){
		lifes--;
	}
	
	public void enablePlayerScript(){
		playerScript.enabled = true;
	}
	
	public void disablePlayerScript(){
		playerScript.enabled = false;
	}
	
	/// <summary>
	/// Ammo pickups go straight to PlayerPrefs, and Update shows the new value on the next frame.
	/// </summary>
	public void AddBit(){
		int pAmmo = PlayerPrefs.GetInt("Lep_Ammo");
			pAmmo++;
		PlayerPrefs.SetInt("Lep_Ammo", pAmmo);
		}
		
		public static void keyWin(){
		Application.LoadLevel(224); 
	}
	
	public void restartStage(){
		int l = Application.loadedLevel;
		Application.LoadLevel(l); 
	}
	
	public void shoot(){
		
		playerScript.SendMessage("shoot");
	}
	
	public void shootMgun(){
		
		playerScript.SendMessage("shootMgun");
	}
	public void lastStage(){

	}
	
	public static bool lastLife = false;
}
