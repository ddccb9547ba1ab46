/*
 * Enemy with a life count. Attack takes 1 and plays a hit sound, RocketAttack takes 6 silently,
 * and both spawn a smash effect. When life reaches zero or below it drops a star, plays the star
 * sound, adds one to the saved "stars" count and deactivates itself.
 */
using UnityEngine;

public class lep_Enemy : MonoBehaviour {
	
	public int life = 3;
	public bool dead;
	public GameObject enemySmash;
	public GameObject star;
	
	public AudioClip hitSound;
	public AudioClip starSound;

	public void Attack(){
		life--;
		GameObject splat = Instantiate(enemySmash, transform.position, transform.rotation);
		AudioSource.PlayClipAtPoint(hitSound, transform.position);
	
		splat.transform.parent = null;
		
		// Using <= counts overkill as a death. Example: a rocket takes 3 to −3.
		if (life <= 0){
		
			GameObject starInst = Instantiate(star, transform.position, transform.rotation);
			starInst.transform.parent = null;
			// GetInt returns 0 for a missing key, so the first star ever stored is 1.
			int stars = PlayerPrefs.GetInt("stars");
			stars++;
			PlayerPrefs.SetInt("stars", stars);
			
			AudioSource.PlayClipAtPoint(starSound, transform.position);
			gameObject.SetActive(false);
		}
	}
	
	public void RocketAttack(){
		life-= 6;
		GameObject splat = Instantiate(enemySmash, transform.position, transform.rotation);
		
		splat.transform.parent = null;
		
		if (life <= 0){
		
			GameObject starInst = Instantiate(star, transform.position, transform.rotation);
			AudioSource.PlayClipAtPoint(starSound, transform.position);

			starInst.transform.parent = null;
			int stars = PlayerPrefs.GetInt("stars");
			stars++;
			PlayerPrefs.SetInt("stars", stars);
			
			gameObject.SetActive(false);
		}
	}
}
