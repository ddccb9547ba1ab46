/*
 * Works as a respawning pickup. When a Player-tagged collider enters, it sends that collider
 * shieldOn, plays a sound, and hides and disables itself. Update then counts down and restores the
 * pickup after resetTime seconds.
 */
using UnityEngine;

public class ShieldOn : MonoBehaviour {

	public AudioClip PU_Sound;
	public SpriteRenderer thisRend;
	public GameObject shieldObj;
	public float timer = 5.0f;

	public float resetTime = 5.0f;
	
	public bool tripped = false;
	// Use this for initialization
	void Start () {
		// The renderer comes from shieldObj, not this object, so that sprite is what gets hidden
		// and shown.
		thisRend = shieldObj.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		if(tripped){
			timer -= 1.0f * Time.deltaTime;		
		}
		if(timer <= 0){
			tripped = false;
			// Resetting here makes each later pickup wait the full resetTime again.
			timer = resetTime;
			thisRend.enabled = true;
			gameObject.GetComponent<Collider2D>().enabled = true;
		}
	}

	void OnTriggerEnter2D(Collider2D col){
		if(col.tag == "Player" && !tripped){
			print ("Picked up shield");
			
			tripped = true;
			col.SendMessage("shieldOn");
			AudioSource.PlayClipAtPoint(PU_Sound,transform.position);
			thisRend.enabled = false;
			gameObject.GetComponent<Collider2D>().enabled = false;
		}
	}
}
