/*
 * Holds one static flag, stoped, that any script can read or set.
 */
using UnityEngine;

public class graviSimpleMove : MonoBehaviour {

	public static bool stoped;
}
