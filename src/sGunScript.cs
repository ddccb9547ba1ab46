/*
 * Fires a spread weapon from a pool of pooledAmount bullets, built once on the first enable and
 * kept afterwards. Fire, Fire2 and Fire3 each activate the first idle pooled bullet at their own
 * point (this object, gun and gun2), copying that point's position and rotation. Calling all three
 * therefore launches up to three bullets from different points. When every pooled bullet is
 * already active, a call fires nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class sGunScript : MonoBehaviour {

	public GameObject bullet;
	public Transform gun;
	public Transform gun2;
	public int pooledAmount = 5;
	
	List<GameObject> bullets;

	void OnEnable(){
		// The pool is built on the first enable and kept.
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
		// Starts hidden; enabling it later reuses the existing pool.
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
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

	public void Fire2(){
		for (int i = 0; i < bullets.Count; i++){
			if(!bullets[i].activeInHierarchy){
				bullets[i].transform.position = gun.transform.position;
				bullets[i].transform.rotation = gun.transform.rotation;
				bullets[i].SetActive(true);
				break;
			}
		}
	}

	public void Fire3(){
		for (int i = 0; i < bullets.Count; i++){
			if(!bullets[i].activeInHierarchy){
				bullets[i].transform.position = gun2.transform.position;
				bullets[i].transform.rotation = gun2.transform.rotation;
				bullets[i].SetActive(true);
				break;
			}
		}
	}
	public void aFunction () {
	}
	
	void OnDisable() {
		CancelInvoke();
	}
}
