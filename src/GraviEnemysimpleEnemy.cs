/*
 * Patrols the object each physics step between its start and a point maxAmount above it (Vert)
 * and/or to its right (Horz), moving step units per FixedUpdate and turning back at each end.
 */
using UnityEngine;

[System.Serializable]
public class GraviEnemysimpleEnemy : MonoBehaviour 
{

	private float Xpos;
    private float Ypos;
	/// <summary>
	/// Direction flag shared by both axes: false adds step, true subtracts it.
	/// </summary>
	private bool max;

	public bool Vert;

	public bool Horz;

	public float maxAmount;
	public float step;
	
	public GameObject enemy;
	
	public  void Start()
    {
		Xpos = transform.position.x;
		Ypos = transform.position.y;
    }
	
	public  void FixedUpdate()
    {
	
		// Example: Ypos 0, maxAmount 2, step 0.5 goes 0, 0.5 … 2, flips, then falls back to 0; if
		// Horz is also set, its check runs later and decides the flag.
		if(Vert == true)
		{
			if (transform.position.y >= Ypos + maxAmount)
			{
				max = true;
			}
		
			else if(transform.position.y <= Ypos)
			{
				max = false;
			}
		}
		if(Horz == true)
		{
			if (transform.position.x >= Xpos + maxAmount)
			{
				max = true;
			}
		
			else if(transform.position.x <= Xpos)
			{
				max = false;
			}
		}
		if(Vert == true)
		{
			if (max == false)
			{
				transform.position = new Vector3(transform.position.x, transform.position.y + step, transform.position.z);
			}
		
			else
			{
				transform.position = new Vector3(transform.position.x, transform.position.y - step, transform.position.z);
			}
		}
		if(Horz == true)
		{
			if (max == false)
			{
				transform.position = new Vector3(transform.position.x + step,transform.position.y, transform.position.z);
			}
		
			else
			{
				transform.position = new Vector3(transform.position.x - step,transform.position.y, transform.position.z);
			}
		}

    }
	
	
}
