/*
 * Holds one static int, reachedStage, that any script can read or set.
 */
using UnityEngine;

public class cj_Stages : MonoBehaviour {

	public static int reachedStage;
}
