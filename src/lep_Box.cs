/*
 * Box the player bumps into. The first HitBox plays the animation, swaps in the empty sprite,
 * shows the star for 2.5 seconds and adds one to the saved "stars" count. Every hit, the first or
 * a later one, tells the player to stop jumping.
 */
using UnityEngine;

public class lep_Box : MonoBehaviour {

	public Animator boxanim;
	public GameObject player;
	public GameObject star;
	public Sprite empty;
	public SpriteRenderer MainBox;
	public bool beenHit;
	public AudioClip starSound;
	
	// Use this for initialization
	void Start () {
		// The player is looked up by tag here, so HitBox relies on Start having found an object
		// tagged Player.
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	public void HitBox(){
		if (!beenHit){
		beenHit = true;
		boxanim.SetTrigger("HitBox");
		player.SendMessage ("stopJumping");
		MainBox.sprite = empty;
		
		star.SetActive(true);
		AudioSource.PlayClipAtPoint(starSound, transform.position);
		Invoke ("hideStar", 2.5f);
		int stars = PlayerPrefs.GetInt("stars");
			stars++;
		PlayerPrefs.SetInt("stars", stars);
	}
	else{
		player.SendMessage ("stopJumping");
	}
}
	public void hideStar(){
		star.SetActive(false);
	}
}
