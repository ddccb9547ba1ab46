using UnityEngine;

public class lava_Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col){
		// Fires only on entry, so standing in lava sends beenHit once until the player re-enters.
		if(col.tag == ("Player")){
			col.SendMessage("beenHit");
		}
	}
}
