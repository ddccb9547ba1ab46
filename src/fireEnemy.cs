/*
 * Tracks enemy health that projectiles reduce by message: Attack removes 1 life and RocketAttack
 * removes 4, so one rocket kills an enemy at the default 3 lives. Both calls spawn a hit effect.
 * At 0 lives or below, the enemy spawns a star, adds one to the saved stars count and deactivates.
 */
using UnityEngine;

public class fireEnemy : MonoBehaviour {

	public int life = 3;
	public bool dead;
	public GameObject enemySmash;
	public GameObject star;
	public AudioClip hitSound;
	public AudioClip starSound;
	
	public void Attack(){
		life = life - 1;
		GameObject hit = Instantiate(enemySmash, transform.position, transform.rotation);
		hit.transform.parent = null;
		if(life <= 0){
			GameObject hitStar = Instantiate(star, transform.position, transform.rotation);
			hitStar.transform.parent = null;
			int stars = PlayerPrefs.GetInt("stars");
			stars++;
			PlayerPrefs.SetInt("stars", stars);
			AudioSource.PlayClipAtPoint(starSound, transform.position);
			gameObject.SetActive(false);
		}
	}
	
	public void RocketAttack(){
		life = life - 4;
		GameObject hit = Instantiate(enemySmash, transform.position, transform.rotation);
		hit.transform.parent = null;
		if(life <= 0){
			GameObject hitStar = Instantiate(star, transform.position, transform.rotation);
			hitStar.transform.parent = null;
			int stars = PlayerPrefs.GetInt("stars");
			stars++;
			PlayerPrefs.SetInt("stars", stars);
			AudioSource.PlayClipAtPoint(starSound, transform.position);
			gameObject.SetActive(false);
		}
	}
}
