/*
 * On contact with "Ground" it sends notGrounded up the hierarchy. The grounded flag allows one
 * message per contact until any trigger exit clears it.
 */
using UnityEngine;

public class lep_Atacker : MonoBehaviour {

	public GameObject player;
	public bool grounded;

	void OnTriggerStay2D(Collider2D col){

		if (col.tag == "Ground" && !grounded){
			SendMessageUpwards("notGrounded");
			grounded = true;
		}

}
void OnTriggerExit2D(Collider2D col){
		grounded = false;
	}
}
