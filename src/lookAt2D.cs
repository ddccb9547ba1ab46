/*
 * While the static canFollow is false, it turns this object in 2D so its up axis points at the
 * target. The target's position is treated as a screen point and converted to world space. follow
 * and notFollow change that shared flag for every instance.
 */
using UnityEngine;

public class lookAt2D : MonoBehaviour {
	
	public Transform target;
	public static bool canFollow;
	public float damping = 1;
	
	void Update(){
		if(!canFollow ){
			// damping multiplies this object's own position before the subtraction, so only a
			// value of 1 gives the plain direction.
			var rotationVector = Camera.main.ScreenToWorldPoint(target.position) - transform.position * damping;	
			
			rotationVector.Normalize();
			
			var angle = Mathf.Atan2(rotationVector.y, rotationVector.x) * Mathf.Rad2Deg; 
			// Atan2 measures from the +x axis, and subtracting 90 degrees points the local up axis
			// along the vector instead.
			transform.rotation = Quaternion.Euler(0,0,angle - 90);
			
		}
	}

	public void follow(){
		canFollow = false;
	}
	public void notFollow(){
		canFollow = true;
	}
}
