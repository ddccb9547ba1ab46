/*
 * Casts a 4-unit ray upward each physics step. When it hits an object named MOVING PLATFORM, that
 * object moves to layer 17. When it hits anything else or nothing, the last platform it marked
 * returns to layer 0.
 */
using UnityEngine;

public class platformRay : MonoBehaviour {

	GameObject tempPlat;
	
	// Use this for initialization
	void Start () {
	}
	
	void FixedUpdate(){
		RaycastHit2D platCheck = Physics2D.Raycast(transform.position, Vector2.up, 4);
		Vector3 fwd = transform.TransformDirection(Vector3.up) * 4;
		if(platCheck.collider != null){
			if(platCheck.transform.name == "MOVING PLATFORM"){
				tempPlat = platCheck.transform.gameObject;
				platCheck.transform.gameObject.layer = 17;
				Debug.DrawRay(transform.position, transform.up, Color.red, 4);
			}
			else if (tempPlat != null){
				tempPlat.layer = 0;
			}
		}
		else{
			Debug.DrawRay(transform.position, fwd, Color.green);
			if(tempPlat != null){
				tempPlat.layer = 0;
			}
		}
	}
}
