/*
 * Each frame, pulls the object back to x = -2 whenever it is at or left of that value.
 */
using UnityEngine;

[System.Serializable]
public class Lep_Stage_Limits : MonoBehaviour 
{

	public  void Update()
	{
		if (transform.position.x <= -2f)
		{
			transform.position = new Vector3(-2f, transform.position.y, transform.position.z);
		}
	}
	
}
