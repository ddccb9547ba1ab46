/*
 * Moves a player bullet right in local space and deactivates it after offIn seconds or on touching
 * any collider. An Enemy it touches is sent Attack, which needs no receiver.
 */
using UnityEngine;

public class platformerBullet : MonoBehaviour {
	public float speed = 2f;
	public float offIn = 5f;
	public AudioClip hitSound;
	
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
			col.SendMessage("Attack", SendMessageOptions.DontRequireReceiver);
			AudioSource.PlayClipAtPoint(hitSound, transform.position);
			CancelInvoke();
		}
		gameObject.SetActive(false);
	}
	void turnOff(){
		gameObject.SetActive(false);
	}
}
