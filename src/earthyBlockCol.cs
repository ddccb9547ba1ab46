using UnityEngine;


public class earthyBlockCol : MonoBehaviour {

	
	public GameObject blockEffect;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionStay2D(Collision2D col){
		// OnCollisionStay2D also fires for a bullet that is already touching. The block is
		// deactivated, not destroyed.
		if(col.collider.tag == "Bullet"){
			Instantiate(blockEffect,transform.position, transform.rotation);
			gameObject.SetActive(false);
		}
	}
}
