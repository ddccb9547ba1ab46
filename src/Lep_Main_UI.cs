/*
 * Holds one static flag, worldDone, that any script can read or set.
 */
using UnityEngine;

public class Lep_Main_UI : MonoBehaviour {

	public static bool worldDone;
}
