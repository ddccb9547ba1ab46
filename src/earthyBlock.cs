using UnityEngine;


public class earthyBlock : MonoBehaviour {

	
	public GameObject blockEffect;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter2D(Collider2D col){
		// Only a Head-tagged collider breaks it. The player stops jumping and the block is
		// deactivated, not destroyed.
		if(col.tag == "Head"){
			Instantiate(blockEffect,transform.position, transform.rotation);
			col.SendMessageUpwards("stopJumping");
			gameObject.SetActive(false);
		}
	}
}
