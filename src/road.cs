/*
 * Slides two cars sideways between three lane stops each, car1 at x -2.8, -1.68 and -0.55 and car2
 * at 0.58, 1.63 and 2.78. A state counter for each car picks the direction and the stop where the
 * car is clamped, and Update moves each car toward it at carSpeed units per second. The lane_
 * methods set the counters directly, while the MoveCounter methods step them by one and play a
 * turn animation and a random skid sound.
 */
using UnityEngine;

[System.Serializable]
public class road : MonoBehaviour 
{
	

	                
	public GameObject car1;

	public GameObject car2;
	
	public float carSpeed = 1f;

	public float coolDown = 0.3f;
	
	/// <summary>
	/// car1 state: 0 or 4 heads to the left stop, 1 to the middle from the left, 2 to the right
	/// stop and 3 to the middle from the right; any other value leaves the car where it is.
	/// </summary>
	public int directionCounter = 0;
	
	public int directionCounter2 = 0;
	
	public bool cooldownBool = false;

	public bool cooldownBool2 = false;
	 
	public bool moveRight_C1;
	
	public bool moveMiddle_C1;
	
	public bool moveLeft_C1;

	public bool switcher;

	public bool moveRight_C2;
	
	public bool moveMiddle_C2;
	
	public bool moveLeft_C2;
	
	public Animator roadAnim;

	public Animator	anim1;

	public Animator	anim2;
	
	public AudioClip[] skids;



	                
    public  void Start () {	                
                                
	}            
	                
	public  void Update()
    {

		// Example: carSpeed 1 with a 0.02 s frame moves 0.02 per frame, so going from -0.55 to
		// -2.8 takes about 113 frames before the clamp holds the car.
		if(directionCounter == 0 || directionCounter == 4)
		{
			car1.transform.position = new Vector3((car1.transform.position.x - carSpeed * Time.deltaTime), car1.transform.position.y, car1.transform.position.z);
			if(car1.transform.position.x <= -2.8f)
			{
				car1.transform.position = new Vector3(-2.8f, car1.transform.position.y, car1.transform.position.z);
			}
		}
		// Each clamp works on one side only: in state 1 a car already right of -1.68 meets the
		// clamp at once and snaps to the middle stop.
		if(directionCounter == 1)
		{
			car1.transform.position = new Vector3((car1.transform.position.x + carSpeed * Time.deltaTime), car1.transform.position.y, car1.transform.position.z);
			if(car1.transform.position.x >= -1.68f)
			{
				car1.transform.position = new Vector3(-1.68f, car1.transform.position.y, car1.transform.position.z);
			}
		}
		if(directionCounter == 2)
		{
			car1.transform.position = new Vector3((car1.transform.position.x + carSpeed * Time.deltaTime), car1.transform.position.y, car1.transform.position.z);
			if(car1.transform.position.x >= -0.55f)
			{
				car1.transform.position = new Vector3(-0.55f, car1.transform.position.y, car1.transform.position.z);
			}
		}
		if(directionCounter == 3)
		{
			car1.transform.position = new Vector3((car1.transform.position.x - carSpeed * Time.deltaTime), car1.transform.position.y, car1.transform.position.z);
			if(car1.transform.position.x <= -1.68f)
			{
				car1.transform.position = new Vector3(-1.68f, car1.transform.position.y, car1.transform.position.z);
			}
		}				
		
		                
		if(directionCounter2 == 0 || directionCounter2 == 4)
		{
			car2.transform.position = new Vector3((car2.transform.position.x - carSpeed * Time.deltaTime), car2.transform.position.y, car2.transform.position.z);
			if(car2.transform.position.x <= 0.58f)
			{
				car2.transform.position = new Vector3(0.58f, car2.transform.position.y, car2.transform.position.z);
			}
		}
		if(directionCounter2 == 1)
		{
			car2.transform.position = new Vector3((car2.transform.position.x + carSpeed * Time.deltaTime), car2.transform.position.y, car2.transform.position.z);
			if(car2.transform.position.x >= 1.63f)
			{
				car2.transform.position = new Vector3(1.63f, car2.transform.position.y, car2.transform.position.z);
			}
		}
		if(directionCounter2 == 2)
		{
			car2.transform.position = new Vector3((car2.transform.position.x + carSpeed * Time.deltaTime), car2.transform.position.y, car2.transform.position.z);
			if(car2.transform.position.x >= 2.78f)
			{
				car2.transform.position = new Vector3(2.78f, car2.transform.position.y, car2.transform.position.z);
			}
		}
		if(directionCounter2 == 3)
		{
			car2.transform.position = new Vector3((car2.transform.position.x - carSpeed * Time.deltaTime), car2.transform.position.y, car2.transform.position.z);
			if(car2.transform.position.x <= 1.63f)
			{
				car2.transform.position = new Vector3(1.63f, car2.transform.position.y, car2.transform.position.z);
			}
		}
		
	}
	
	/// <summary>
	/// Stepping from 0 gives 1, 2, 3 and 4, meaning middle, right, middle and left, with Right
	/// triggers for 1 and 2 and Left triggers from 3 on; from 5 up the car no longer moves but Left
	/// still fires.
	/// </summary>
	public  void Car1_MoveCounter()
	{
		directionCounter += 1;
		if (directionCounter >= 3)
		{
			anim1.SetTrigger("Left");
			// Random.Range with ints excludes the upper bound, so any skid clip can play, and it
			// plays at the road's position rather than the car's.
			AudioSource.PlayClipAtPoint(skids[Random.Range(0, skids.Length)], transform.position);
		}
		if (directionCounter <= 2)
		{
			anim1.SetTrigger("Right");
			AudioSource.PlayClipAtPoint(skids[Random.Range(0, skids.Length)], transform.position);
		}
	}
	
	public  void Car1_MoveCounter2()
	{
		directionCounter2 += 1;
		if (directionCounter2 >= 3)
		{
			anim2.SetTrigger("Left");
			AudioSource.PlayClipAtPoint(skids[Random.Range(0, skids.Length)], transform.position);
		}
		if (directionCounter2 <= 2)
		{
			anim2.SetTrigger("Right");	
			AudioSource.PlayClipAtPoint(skids[Random.Range(0, skids.Length)], transform.position);
		}
		
	}
	
	public  void lane_1()
	{		
		directionCounter = 0;
	}
	
	/// <summary>
	/// Only states 0 and 2 change: 0 becomes 1 and 2 becomes 3, so the car heads for the middle
	/// from whichever side it was moving toward; 1, 3 and other values stay as they are.
	/// </summary>
	public  void lane_2()
	{		
		if(directionCounter == 0)
		{
			directionCounter = 1;
		}
		if(directionCounter == 2)
		{
			directionCounter = 3;
		}
	}
	
	public  void lane_3()
	{		
		directionCounter = 2;
	}
	
	public  void lane_4()
	{			
		directionCounter2 = 0;
	}
	
	public  void lane_5()
	{		
		if(directionCounter2 == 0)
		{
			directionCounter2 = 1;
		}
		if(directionCounter2 == 2)
		{
			directionCounter2 = 3;
		}
	}
	
	public  void lane_6()
	{		
		directionCounter2 = 2;
	}

	public  void cooledDown () {
	    cooldownBool = false;
	}
	
	public  void cooledDown2 () {
	    cooldownBool2 = false;
	}
	
	public  void killRoad()
	{
		roadAnim.enabled = false;
	}
	
	
	
}
