/*
 * While the left mouse button is held, moves the object in its local space by this frame's mouse
 * movement, vertical then horizontal, printing a message for each move.
 */
using UnityEngine;

[System.Serializable]
public class PlayerJoyControl : MonoBehaviour
{
	public float speed = 10f;

	public  void Update()
	{
		var x = Input.GetAxis("Mouse X");
		var y = Input.GetAxis("Mouse Y");
		if (Input.GetMouseButton(0)) 
		{
			if (y > 0) { 
				print ("Moving Up"); 
				transform.Translate(new Vector2(0, y)); 
			}
			if (y < 0) { 
				print ("Moving Down"); 
				transform.Translate(new Vector2(0, y)); 
			}
			if (x > 0) { 
				print ("Moving Left"); 
				transform.Translate(new Vector2(x, 0)); 
			}
			if (x < 0) { 
				print ("Moving Right"); 
				transform.Translate(new Vector2(x, 0)); 
			}
		}
	}
	
	
}
