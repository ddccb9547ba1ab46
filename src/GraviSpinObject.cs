/*
 * Spins the referenced gameobject every frame about world axes, adding one rotation for each true
 * direction flag at speed degrees per second, so opposite flags cancel out.
 */
using UnityEngine;

[System.Serializable]
public class GraviSpinObject : MonoBehaviour 
{
	 public GameObject gameobject;

	 public int speed = 25;

	 public bool up = true;

	 public bool down = false;
	
	 public bool left = false;
	
	 public bool right = false;
	
	 public bool fwd = false;
	
	 public bool back = false;

	public  void Update() 
	{
		if(up == true)
			gameobject.transform.Rotate(Vector3.up * speed * Time.deltaTime, Space.World);  
		if(down == true)
			gameobject.transform.Rotate(-Vector3.up * speed * Time.deltaTime, Space.World);  
		
		// right/left turn about world Z; fwd/back turn about world X, with fwd using Vector3.left
		// so it turns opposite to a rotation about +X.
		if(right == true)
			gameobject.transform.Rotate(Vector3.forward * speed * Time.deltaTime, Space.World);  
		if(left == true)
			gameobject.transform.Rotate(-Vector3.forward * speed * Time.deltaTime, Space.World);  
	
		if(fwd == true)
		 	gameobject.transform.Rotate(Vector3.left * speed * Time.deltaTime, Space.World); 
		if(back == true)
			gameobject.transform.Rotate(-Vector3.left * speed * Time.deltaTime, Space.World);  

	 }

}
