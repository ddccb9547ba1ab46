/*
 * Holds one static int, reachedStage, that any script can read or set.
 */
using UnityEngine;

public class Stage1Manager : MonoBehaviour {

	public static int reachedStage;
}
