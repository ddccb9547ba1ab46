/*
 * Player controller driven by UI messages. MoveLeft, MoveRight and jump set flags that Update
 * turns into motion, and shoot and shootMgun pass fire messages to the weapon objects. The chosen
 * weapon is saved under "Lep_SelectedWeapon" and restored in Start. Other scripts switch weapons
 * by setting one of the four static flags, which Update uses once and turns into the matching
 * on-method. A hit hides and freezes the player, and one second later reseting returns it to the
 * spawn point.
 */
using UnityEngine;
using dfTools;

public class lep_Mover : MonoBehaviour {
	
	public float speed = 3;
	public float jumpHeight = 10;

	/// <summary>
	/// Setting any of these makes the next Update clear all four and switch to that weapon.
	/// </summary>
	public static bool nGunSelected;
	public static bool sGunSelected;
	public static bool mGunSelected;
	public static bool rGunSelected;

	public bool moveLeft;
	public bool moveRight;
	
	public bool jumping;
	/// <summary>
	/// stopJumping and cancelJumping set this to 0.8, but nothing in this class reads it.
	/// </summary>
	public float jumpTimeBeforeReset = 0.2f;
	public bool dead;
	public bool grounded;
	/// <summary>
	/// When set, Start writes two keys and then DeleteAll wipes every saved key, so the game starts
	/// from an empty store.
	/// </summary>
	public bool prefReset;
	public bool cheat;

	public int ammo;

	public GameObject InGameUI;

	public GameObject playerSmash;
	public Transform playerPos;
	public GameObject playerSprite;
	public Quaternion myRot;
	
	public GameObject gun;
	public GameObject sGun;
	public GameObject mGun;
	public GameObject rocket;

	public AudioClip hitSound;
	public AudioClip jumpSound;
	public AudioClip shootSound;
	public AudioClip MgunShootSound;

	public SpriteRenderer gunSprite;
	public SpriteRenderer sGunSprite;
	public SpriteRenderer mGunSprite;
	public SpriteRenderer rGunSprite;

	/// <summary>
	/// Start fills these from the tags Glow_0 to Glow_3, so the array needs at least four slots.
	/// The index matches the saved weapon number.
	/// </summary>
	public dfSprite[] weaponGlow;
	
	// Use this for initialization
	void Start () {
		// Copies the starting position into playerPos, which reseting uses as the respawn point.
		playerPos.position = transform.position;
		// Update writes this back every frame, which undoes any rotation from physics and keeps
		// the facing set by movement.
		myRot = transform.rotation;	

		
		weaponGlow [0] = GameObject.FindGameObjectWithTag ("Glow_0").GetComponent<dfSprite> ();
		weaponGlow [1] = GameObject.FindGameObjectWithTag ("Glow_1").GetComponent<dfSprite> ();
		weaponGlow [2] = GameObject.FindGameObjectWithTag ("Glow_2").GetComponent<dfSprite> ();
		weaponGlow [3] = GameObject.FindGameObjectWithTag ("Glow_3").GetComponent<dfSprite> ();
	
		if (prefReset){
			PlayerPrefs.SetInt("stars", 10000);
			PlayerPrefs.SetInt("Lep_Ammo", 10000);
			
			PlayerPrefs.DeleteAll();
			prefReset = false;
		}
		
		if (cheat){
			PlayerPrefs.SetInt("stars", 10000);
			PlayerPrefs.SetInt("Lep_Ammo", 10000);
			cheat = false;
		}
		
		// A missing key reads as 0, so a first run starts with the normal gun. Each on-method
		// saves the number again.
		if (PlayerPrefs.GetInt ("Lep_SelectedWeapon") == 0)
		{
			sGunSelected = false;
			mGunSelected = false;
			rGunSelected = false;
			gunOn();
		}
			if (PlayerPrefs.GetInt ("Lep_SelectedWeapon") == 1)
		{
			nGunSelected = false;
			mGunSelected = false;
			rGunSelected = false;
			sGunOn();
		}
		if (PlayerPrefs.GetInt ("Lep_SelectedWeapon") == 2)
		{
			nGunSelected = false;
			sGunSelected = false;
			rGunSelected = false;
			mGunOn();
		}
		if (PlayerPrefs.GetInt ("Lep_SelectedWeapon") == 3)
		{
			nGunSelected = false;
			sGunSelected = false;
			mGunSelected = false;
			rocketOn();
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
		transform.rotation = myRot;	
		
		ammo = lep_inGameUI.ammo;
		if (moveLeft && !dead){
			// Both directions move along local right. Only the myRot.y value differs, and it is
			// applied at the start of the next Update.
			transform.Translate(Vector2.right * speed * Time.deltaTime);
			myRot.y =-180;
		}
		
		if (moveRight && !dead){
			transform.Translate(Vector2.right * speed * Time.deltaTime);	
			myRot.y = 0;
		}
 
		if (jumping && !dead){
		// This replaces the whole velocity, so horizontal speed drops to 0 at takeoff. Clearing
		// jumping makes it fire once per jump call.
		GetComponent<Rigidbody2D>().velocity = new Vector2(0,jumpHeight);
			jumping = false;
		}
		// If several flags are set in one frame, the first true one clears the rest. Order is
		// normal gun, then s, m and rocket.
		if (nGunSelected){
			nGunSelected = false;
			sGunSelected = false;
			mGunSelected = false;
			rGunSelected = false;
			gunOn();
		}
		if (sGunSelected){
			sGunSelected = false;
			nGunSelected = false;
			mGunSelected = false;
			rGunSelected = false;
			sGunOn();
		}
		if (mGunSelected){
			mGunSelected = false;
			nGunSelected = false;
			sGunSelected = false;
			rGunSelected = false;
			mGunOn();
		}
		if (rGunSelected){
			rGunSelected = false;
			nGunSelected = false;
			sGunSelected = false;
			mGunSelected = false;
			rocketOn();
		}
	}
	
	/// <summary>
	/// Colliding with a "Box" sends it HitBox, and colliding with "Enemy" or "FireEnemy" costs a
	/// life.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col){
		if (col.collider.tag == "Box" ){
			col.collider.SendMessage("HitBox");
		}
		
		if (col.collider.tag == "Enemy"){
			beenHit();
		}

		if (col.collider.tag == "FireEnemy"){
			beenHit();
		}
	}
	public void shoot(){
		// ammo is the copy from lep_inGameUI.ammo. A shot lowers only the saved "Lep_Ammo", which
		// the UI reads back on its next frame. Fire goes to every weapon object, and
		// DontRequireReceiver stops errors from objects that have no handler.
		if (ammo > 0){
			gun.SendMessage("Fire", SendMessageOptions.DontRequireReceiver);
			sGun.SendMessage("Fire", SendMessageOptions.DontRequireReceiver);
			sGun.SendMessage("Fire2", SendMessageOptions.DontRequireReceiver);
			sGun.SendMessage("Fire3", SendMessageOptions.DontRequireReceiver);
			rocket.SendMessage("Fire", SendMessageOptions.DontRequireReceiver);

			AudioSource.PlayClipAtPoint(shootSound, transform.position);
			int pAmmo = PlayerPrefs.GetInt("Lep_Ammo");
			pAmmo--;
			PlayerPrefs.SetInt("Lep_Ammo", pAmmo);	
		}
	}
	
	public void shootMgun(){
		// Machine-gun fire leaves the saved ammo unchanged here.
		if (ammo > 0){
			mGun.SendMessage("Fire", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void shootMgunOff(){
		mGun.SendMessage("endFire", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// While reseting is pending, dead blocks movement and jumps, the collider is off and the body
	/// is kinematic.
	/// </summary>
	public void beenHit(){
		InGameUI.SendMessage("beenHit");
		Invoke ("reseting", 1f);
		dead = true;
		Instantiate(playerSmash, transform.position, transform.rotation);
		AudioSource.PlayClipAtPoint(hitSound, transform.position);
		GetComponent<Collider2D>().enabled = false;
		playerSprite.SetActive(false);
		GetComponent<Rigidbody2D>().isKinematic = true;
		gunSprite.enabled = false;
		sGunSprite.enabled = false;
		mGunSprite.enabled = false;
		rGunSprite.enabled = false;
	}
	/// <summary>
	/// Undoes every change made by beenHit. Clearing grounded lets the next jump go through.
	/// </summary>
	public void reseting(){
		transform.position = playerPos.position;
		grounded = false;
		gunSprite.enabled = true;
		sGunSprite.enabled = true;
		mGunSprite.enabled = true;
		rGunSprite.enabled = true;
		GetComponent<Rigidbody2D>().isKinematic = false;
		GetComponent<Collider2D>().enabled = true;
		playerSprite.SetActive(true);
		dead = false;
	}
	/// <summary>
	/// Each on-method sets the UI buttons, shows one glow, saves its index (0 normal, 1 s, 2 m, 3
	/// rocket) and leaves only its own weapon active. Only mGunOn asks the UI for the machine-gun
	/// button.
	/// </summary>
	public void gunOn(){
		InGameUI.SendMessage("normalGun");
		weaponGlow[0].IsVisible =  true;
		weaponGlow[1].IsVisible =  false;
		weaponGlow[2].IsVisible =  false;
		weaponGlow[3].IsVisible =  false;
		sGun.SetActive(false);
		mGun.SetActive(false);
		PlayerPrefs.SetInt("Lep_SelectedWeapon", 0);
		rocket.SetActive(false);
		gun.SetActive(true);
	}
	public void sGunOn(){
		InGameUI.SendMessage("normalGun");
		weaponGlow[0].IsVisible =  false;
		weaponGlow[1].IsVisible =  true;
		weaponGlow[2].IsVisible =  false;
		weaponGlow[3].IsVisible =  false;
		PlayerPrefs.SetInt("Lep_SelectedWeapon", 1);
		gun.SetActive(false);
		mGun.SetActive(false);
		rocket.SetActive(false);
		sGun.SetActive(true);
	}
	public void mGunOn(){
		InGameUI.SendMessage("mGun");
		weaponGlow[0].IsVisible =  false;
		weaponGlow[1].IsVisible =  false;
		weaponGlow[2].IsVisible =  true;
		weaponGlow[3].IsVisible =  false;
		PlayerPrefs.SetInt("Lep_SelectedWeapon", 2);
		gun.SetActive(false);
		sGun.SetActive(false);
		rocket.SetActive(false);
		mGun.SetActive(true);
	}
	public void rocketOn(){
		InGameUI.SendMessage("normalGun");
		weaponGlow[0].IsVisible =  false;
		weaponGlow[1].IsVisible =  false;
		weaponGlow[2].IsVisible =  false;
		weaponGlow[3].IsVisible =  true;
		PlayerPrefs.SetInt("Lep_SelectedWeapon", 3);
		gun.SetActive(false);
		sGun.SetActive(false);
		mGun.SetActive(false);
		rocket.SetActive(true);
	}
	
	public void AllOff(){
		gun.SetActive(false);
		sGun.SetActive(false);
		mGun.SetActive(false);
		rocket.SetActive(false);
	}
	
	public void MoveLeft(){
		moveLeft = true;
	}
	public void StopLeft(){
		moveLeft = false;
	}
	public void MoveRight(){
		moveRight = true;
	}
	public void StopRight(){
		moveRight = false;
	}
	public void jump(){
		// grounded acts as an in-air latch. jump sets it, and only notGrounded or reseting clears
		// it, so a second jump has to wait for that.
		if (!jumping && !grounded){
			jumping = true;
			grounded = true;
			AudioSource.PlayClipAtPoint(jumpSound, transform.position);
		}
	}
	/// <summary>
	/// Clears a jump request that is still pending, before Update can apply it.
	/// </summary>
	public void stopJumping(){
		jumping = false;
		jumpTimeBeforeReset = 0.8f;
	}
	public void notGrounded(){
		grounded = false;
	}
	public void cancelJumping(){
		jumping = false;
		jumpTimeBeforeReset = 0.8f;
		
	}
	public void AddBit(){
		InGameUI.SendMessage("AddBit");
	}
	public void haveWon(){
		InGameUI.SendMessage("haveWon");
		}
	
		public void hasLost(){
		InGameUI.SendMessage("haveDied");
		}
}
