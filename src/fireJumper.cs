using UnityEngine;

/// <summary>
/// Rises while the player is in range. After cancelTime it stops, and 5 s after rising it may rise
/// again.
/// </summary>
public class fireJumper : MonoBehaviour {

	public bool inRange;
	public bool canJump = true;
	public float speed = 1f;
	public float cancelTime = 5f;
	
	// Use this for initialization
	void Start () {
		canJump = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(inRange && canJump){
			transform.Translate(Vector2.up * speed * Time.deltaTime);
			// The first rising frame queues one Canceler and CanJumpAgain pair for this rise.
			if(!IsInvoking("Canceler")){
				Invoke("Canceler", cancelTime);
				Invoke("CanJumpAgain", 5f);
			}
		}
	}
	
	void OnTriggerStay2D(Collider2D col){
		if(col.tag == "Player"){
			inRange = true;
		}
	}
	
	void Canceler(){
		inRange = false;
		canJump = false;
	}
	
	void CanJumpAgain(){
		canJump = true;
	}
}
