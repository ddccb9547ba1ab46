/*
 * Destroys objects that enter this trigger, choosing a death effect by the collider's exact name.
 * The effect spawns at the object's position and rotation, and the hit sound plays at the shield.
 * Colliders with any other name are ignored. shieldFlash fires the Flash trigger and hides the
 * shield three seconds later.
 */
using UnityEngine;

public class Shield : MonoBehaviour {

	public Animator anim;
	public GameObject enemyDead;
	public GameObject redEnemyDead;
	public GameObject zombieDead;
	public AudioClip hit_Sound;


	// Use this for initialization
	void Start () {
		// Replaces any Animator assigned in the Inspector with the one on this object.
		anim = gameObject.GetComponent<Animator> ();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col) {
		// Names must match exactly, including case. ENEMY and ENEMY2 share the red effect, and
		// ENEMYZ and Zombie Box share the zombie effect.
		if (col.name == "ENEMY") {
			Instantiate(redEnemyDead,col.transform.position,col.transform.rotation);
			AudioSource.PlayClipAtPoint(hit_Sound, transform.position);
			Destroy(col.gameObject);
		}
		if (col.name == "ENEMY2") {
			Instantiate(redEnemyDead,col.transform.position,col.transform.rotation);
			AudioSource.PlayClipAtPoint(hit_Sound, transform.position);
			Destroy(col.gameObject);
		}
		if (col.name == "ENEMY3") {
			Instantiate(enemyDead,col.transform.position,col.transform.rotation);
			AudioSource.PlayClipAtPoint(hit_Sound, transform.position);
			Destroy(col.gameObject);
		}
		if (col.name == "ENEMYZ") {
			Instantiate(zombieDead,col.transform.position,col.transform.rotation);
			AudioSource.PlayClipAtPoint(hit_Sound, transform.position);
			Destroy(col.gameObject);
		}
		if (col.name == "Zombie Box") {
			Instantiate(zombieDead,col.transform.position,col.transform.rotation);
			AudioSource.PlayClipAtPoint(hit_Sound, transform.position);
			Destroy(col.gameObject);
		}

	}
	void shieldFlash() {
		anim.SetTrigger("Flash");
		
		// Invoke looks shieldOff up by its string name, so renaming that method breaks the delayed
		// hide.
		Invoke("shieldOff", 3);
	}
	void shieldOff() {
		gameObject.SetActive(false);
	}
}
