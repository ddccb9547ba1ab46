using UnityEngine;

/// <summary>
/// Holds no state or behaviour yet; both Unity callbacks are empty.
/// </summary>
public class Lep_StageUnlocker : MonoBehaviour {



	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
