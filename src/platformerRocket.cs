/*
 * Moves a rocket right in local space and deactivates it after offIn seconds or on touching any
 * collider. An Enemy it touches receives RocketAttack, which requires a receiver, and a bang sound
 * plays.
 */
using UnityEngine;

public class platformerRocket : MonoBehaviour {

	public float speed = 2f;
	public float offIn = 5f;
	public AudioClip bang;
	
	void OnDisable () {
		CancelInvoke();
	}
	void OnEnable(){
		Invoke("turnOff",offIn);
	}
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector2.right * speed * Time.deltaTime,Space.Self);
	}
	
	void OnTriggerStay2D(Collider2D col){
		if(col.tag == "Enemy"){
			col.SendMessage("RocketAttack");
			print("Rocket Hit");
			AudioSource.PlayClipAtPoint(bang, transform.position);
			CancelInvoke();
		}
		gameObject.SetActive(false);
	}

	void turnOff(){
		gameObject.SetActive(false);
	}
}
