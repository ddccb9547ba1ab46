/*
 * Each frame forces the global 3D gravity's y to 0.1 while floating is true and -10 otherwise;
 * changeGrav toggles the flag, which takes effect on the next Update.
 */
using UnityEngine;




[System.Serializable]
public class cubeFloat : MonoBehaviour 
{
	public bool floating;
	 
	public  void Start()
	{
	
	}
	
	public  void Update()
	{
		if(floating == true)
		{
			Physics.gravity = new Vector3(Physics.gravity.x, 0.1f, Physics.gravity.z);
		}
		if(floating == false)
		{
			Physics.gravity = new Vector3(Physics.gravity.x, -10, Physics.gravity.z);
		}
	}
	
	public  void changeGrav () {
		floating = !floating;
	}
                

}
