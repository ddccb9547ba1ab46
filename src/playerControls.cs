/*
 * Holds one static flag, isDead, that any script can read or set.
 */
using UnityEngine;

public class playerControls : MonoBehaviour {

	public static bool isDead;
}
