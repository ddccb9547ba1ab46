/*
 * Pickup that the player triggers. It sends godModeOn to the player, plays a sound and hides
 * itself and its collider. It comes back after counting down resetTime seconds.
 */
using UnityEngine;

public class godMode : MonoBehaviour {

	public AudioClip PU_Sound;
	public SpriteRenderer thisRend;
	public bool tripped;

	public float timer = 5;
	public float resetTime = 5;

	// Update is called once per frame
	void Update () {

		if (tripped) {

			timer -= 1*Time.deltaTime;
			
		}

		// The timer only runs down while tripped, so this reset happens once per pickup and
		// restores the full countdown.
		if (timer <= 0) {

			tripped = false;
			timer = resetTime;
			
			thisRend.enabled = true;
			GetComponent<Collider2D> ().enabled = true;

		}
	}

	void OnTriggerEnter2D (Collider2D col) {

		if (col.tag == "Player" && !tripped) {

			print ("Ghost Mode IS ON");
			tripped = true;

			col.SendMessage("godModeOn");
			AudioSource.PlayClipAtPoint(PU_Sound, transform.position);
		
			thisRend.enabled = false;
			GetComponent<Collider2D> ().enabled = false;
	
		}
	}
}
