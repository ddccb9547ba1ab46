/*
 * Mirrors the other patrols: the object first moves down and/or left from its start to start minus
 * maxAmount, then back, step units per FixedUpdate, turning the sprite at each horizontal end.
 */
using UnityEngine;

[System.Serializable]
public class Lep_Enemy_2 : MonoBehaviour 
{

	private float Xpos;
    private float Ypos;
	private bool max;

	public bool Vert;

	public bool Horz;

	public float maxAmount;
	public float step;
	
	public SpriteRenderer spriteIMG;
	
	public GameObject enemy;
	
	public  void Start()
    {
		Xpos = transform.position.x;
		Ypos = transform.position.y;
    }
	
	public  void FixedUpdate()
    {
	
		if(Vert == true)
		{
			// Example: Ypos 5, maxAmount 2, step 0.5 goes 5, 4.5 … 3, flips, and climbs back to 5.
			if (transform.position.y <= Ypos - maxAmount)
			{
				max = true;
			}
		
			else if(transform.position.y >= Ypos)
			{
				max = false;
			}
		}
		
		// The vertical move is applied before the horizontal check runs, so with both axes enabled
		// the vertical step uses the flag before Horz can change it.
		if(Vert == true)
		{
			if (max == false)
			{
				transform.position = new Vector3(transform.position.x, transform.position.y - step, transform.position.z);
				
			}
		
			else
			{
				transform.position = new Vector3(transform.position.x, transform.position.y + step, transform.position.z);
			}
		}
		
		if(Horz == true)
		{
			if (transform.position.x <= Xpos - maxAmount)
			{
				max = true;
				Quaternion rot = spriteIMG.transform.rotation;
				rot.y = 0;
				spriteIMG.transform.rotation = rot;
			}
		
			else if(transform.position.x >= Xpos)
			{
				max = false;
				Quaternion rot = spriteIMG.transform.rotation;
				rot.y = -180;
				spriteIMG.transform.rotation = rot;
			}
		}
		
		if(Horz == true)
		{
			if (max == false)
			{
				transform.position = new Vector3(transform.position.x - step,transform.position.y, transform.position.z);
			}
		
			else
			{
				transform.position = new Vector3(transform.position.x + step,transform.position.y, transform.position.z);
			}
		}

    }
	
	
}
