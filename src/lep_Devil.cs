/*
 * Enemy with a life count. Attack takes 1 with a hit sound, RocketAttack takes 6, and both spawn a
 * smash effect. At zero or below it drops a star, plays the star sound, adds one to the saved
 * "stars" count and deactivates. Only a death from Attack also spawns the key.
 */
using UnityEngine;

public class lep_Devil : MonoBehaviour {
	
	public int life = 3;
	public bool dead;
	public GameObject enemySmash;
	public GameObject star;
	public GameObject key;	
	public AudioClip hitSound;
	public AudioClip starSound;
	
	public void Attack(){
		life--;
		GameObject splat = Instantiate(enemySmash, transform.position, transform.rotation);
		AudioSource.PlayClipAtPoint(hitSound, transform.position);
		
		splat.transform.parent = null;
		
		if (life <= 0){
			
			GameObject starInst = Instantiate(star, transform.position, transform.rotation);
			starInst.transform.parent = null;
			int stars = PlayerPrefs.GetInt("stars");
			stars++;
			PlayerPrefs.SetInt("stars", stars);
			
			AudioSource.PlayClipAtPoint(starSound, transform.position);
			Instantiate(key, transform.position, transform.rotation);
			
			gameObject.SetActive(false);
		}
	}
	
	public void RocketAttack(){
		// With the default life of 3, one rocket takes life to −3 and kills at once, while Attack
		// needs three hits.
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
