/*
 * Adds one to the static key count in lep_inGameUI when the player touches it, then deactivates.
 */
using UnityEngine;

public class keyScript : MonoBehaviour {

	public AudioClip keySound;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter2D(Collider2D col){
		if(col.tag == ("Player")){
			lep_inGameUI.key = lep_inGameUI.key + 1;
			gameObject.SetActive(false);
			AudioSource.PlayClipAtPoint(keySound, transform.position);
		}
	}
}
