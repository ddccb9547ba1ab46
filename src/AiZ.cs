/*
 * Moves this object toward target each frame until it is within targetDistance, pausing chasers
 * for two seconds when they touch the Player, and snaps it back to its start position while
 * playerControls.isDead holds.
 */
using UnityEngine;


public class AiZ : MonoBehaviour
{

public Transform target;
public bool stopChaser = false;
public bool stalker = false;
public static bool reseting =  false;

void Start()
{
	TransformPosition = gameObject.transform.position;
}
		
public  void resetingAll()
{
	reseting = true;
	
}

public  void startChasing()
{
	stopChaser = false;
}

public void stopChasing()
{
	stopChaser = true;
	Invoke("startChasing",2f);
}

public float targetDistance = 1f;
public float speed = 3f;



void Update ()
{
	if (stopChaser == false)
	{
		transform.LookAt(target.position);
		// Turning -90 degrees about local Y aligns local X with the target direction, so the X
		// translation below moves toward it.
		transform.Rotate(new Vector3(0,-90,0),Space.Self);
		if (Vector3.Distance (transform.position,target.position)>targetDistance)
		{
			transform.Translate(new Vector3(speed * Time.deltaTime,0,0));
		}
	}
	if (playerControls.isDead)
	{
		// This runs every frame while isDead stays true.
		rSet();
	}
}

public Vector3 TransformPosition;
public void rSet(){
gameObject.transform.position = TransformPosition;
}


// trigger circle collider.
void OnTriggerEnter2D (Collider2D col)
{
	if (col.tag == "Player" && !stalker)
	{
	stopChasing();
	}
	if (col.tag == "Player" && stalker)
	{
	startChasing();
	}
}

}
