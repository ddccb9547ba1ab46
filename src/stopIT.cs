/*
 * Calling stpp sets graviSimpleMove.stoped to true.
 */
using UnityEngine;

[System.Serializable]
public class stopIT : MonoBehaviour {

	public  void Start()
    {
		
	}
	
	public  void Update()
    {
	
	}
	
	public  void stpp()
    {
		graviSimpleMove.stoped = true;
	}

}
