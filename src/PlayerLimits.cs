/*
 * Drives an auto-running player: a first click or touch release starts it moving right, later taps
 * flip the global 2D gravity between -30 and 30, and leaving the band from y -7.5 to 7.5 or
 * touching a Border ends the run. Entering a Ground trigger re-arms the next flip. playerWin and
 * playerHit both set ended, after which input no longer flips gravity.
 */
using UnityEngine;

[System.Serializable]
public class PlayerLimits : MonoBehaviour
{
	
	public bool gravIsUp;
	
	public bool started = false;
	
	public bool ended = false;
	
	public bool grounded;
	
	public bool jumping;

	public bool stillRunning = false;
	
	public float speed = 1f;

	public float countDown = 2;
	
	public GameObject playerSprite;
	
	public GameObject finishLine;
	
	public GameObject[] smacks;
	
	public GameObject normalImg;
	
	public GameObject correrImg;
	
	public GameObject playerMort;
	
	public Animator anim;
	
	public GameObject fireworks;

	
	public  void Start()
	{
		grounded = false;
		ended = false;
		started = false;
		// Physics2D.gravity is global to all 2D bodies, so the run always starts with gravity
		// pulling down.
		Physics2D.gravity = new Vector2(Physics2D.gravity.x, -30);
		
	
	}
	
	public  void Update()
	{
		if (started == true && ended == false)
		{
			transform.Translate(Vector2.right * speed * Time.deltaTime);
		}
		if (ended == true)
		{
			if (stillRunning == false)
			{
				transform.Translate(Vector2.right * speed * Time.deltaTime);	
			}
			
			// After a win the player keeps walking until countDown reaches 0; the default 2 lasts
			// about 120 frames at 60 fps, then stillRunning halts it.
			countDown -= 1f * Time.deltaTime;
			if(countDown <= 0)
			{
				countDown = 0;
				stillRunning = true;
			}
		}
		if (started == false)
		{
			if (Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended))
			{
				started = true;
			}
		}
		// && binds tighter than ||, so the grounded test applies only to the mouse path;
		// gravChange checks grounded again either way.
		if (Input.GetMouseButtonDown(0) && started == true && ended == false && grounded == false || (Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Began && started == true && ended == false)))
		{
			gravChange();
		}
		// Clamp first, then end the run; playerHit acts only once because it sets ended.
		if (transform.position.y <= -7.5f)
		{
			transform.position = new Vector3(transform.position.x, -7.5f, transform.position.z);
			playerHit();
		}
		if (transform.position.y >= 7.5f)
		{
			transform.position = new Vector3(transform.position.x, 7.5f, transform.position.z);
			playerHit();
		}

	}
	
	public  void OnTriggerEnter2D(Collider2D col)
	{

		if(col.tag == "Border")
		{
			playerHit();
			
		}
		
		if(col.tag == "Ground")
		{
			grounded = false;
			
		}
		
		if (col.tag == "Guard")
		{
			col.SendMessage("Hit");
		}
	}



	public  void playerWin () {
		ended = true;
		GameObject firework = Instantiate(fireworks, transform.position, transform.rotation);
		firework.transform.parent = transform;
		speed = 3;
	}
	
	public  void Jump () {
		if (jumping == false)
		{
			anim.SetTrigger("Jump");
			jumping = true;
			// Further Jump calls are ignored until stopJumping runs one second later.
			Invoke("stopJumping", 1f);
		}
	}
	
	public  void stopJumping () {
		jumping = false;
	}
	
	
	public  void playerHit () {
		if (ended == false)
		{
			finishLine.SendMessage("gameOver");
			GetComponent<Rigidbody2D>().isKinematic = true;
			GetComponent<Collider2D>().enabled = false;
			ended = true;
			Instantiate(smacks[Random.Range(0, smacks.Length)], transform.position, transform.rotation);

			Instantiate(playerMort, transform.position, transform.rotation);
			playerSprite.SetActive(false);
			gameObject.SetActive(false);

		}
	}
	
	public  void gravChange () {
		if (grounded == false ) 
		{
			gravIsUp = !gravIsUp;
			GetComponent<AudioSource>().Play();
			grounded = true;
			
			if (gravIsUp == false) {
				Physics2D.gravity = new Vector2(Physics2D.gravity.x, -30);	
				anim.SetTrigger("GravDown");
			}
			if (gravIsUp == true) {
				Physics2D.gravity = new Vector2(Physics2D.gravity.x, 30);
				anim.SetTrigger("GravUp");
			}
		}
	}
}
