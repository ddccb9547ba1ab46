/*
 * When it enters a "GroundBottom" collider, it tells its parents to stop jumping and sets
 * grounded.
 */
using UnityEngine;

public class lep_JumpStopper : MonoBehaviour {
	
	public GameObject player;
	public bool grounded;
	
	void OnTriggerEnter2D(Collider2D col){
		
		if (col.tag == "GroundBottom"){
			SendMessageUpwards("stopJumping");
			
			grounded = true;
		}
	}
}
