using UnityEngine;
using System.Collections.Generic;

public class rocketScript : MonoBehaviour {
	public GameObject bullet;
	public int pooledAmount = 10;
	
	List<GameObject> bullets;
	
	public bool fireing;

	void OnEnable(){
		// The pool of pooledAmount inactive rockets is built on the first enable and kept.
		if(bullets != null) return;
		bullets = new List<GameObject>();
		for(int i =0; i<pooledAmount; i++){
			GameObject obj = Instantiate(bullet);
			obj.SetActive(false);
			bullets.Add(obj);
		}
	}
	
	// Use this for initialization
	void Start () {
		// Disabled at start, and stays off until enabled.
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Launches from this transform's pose. When all pooled rockets are active, the call fires
	/// nothing.
	/// </summary>
	public void Fire () {	
		for (int i = 0; i < bullets.Count; i++){
			if(!bullets[i].activeInHierarchy){
				bullets[i].transform.position = transform.position;
				bullets[i].transform.rotation = transform.rotation;
				bullets[i].SetActive(true);
				break;
			}
		}
	}
	
	void OnDisable() {
		CancelInvoke();
	}
}
