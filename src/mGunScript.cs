/*
 * Runs a two-barrel weapon that fires pooled bullets while ammo lasts. Fire shoots once on its
 * first call, then repeats FireNow every 0.2 seconds until endFire or disabling cancels it. Each
 * shot spends one round and activates up to two idle pooled bullets, one at each muzzle; if no
 * pooled bullet is idle, that muzzle fires nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class mGunScript : MonoBehaviour {
	public GameObject bullet;
	public Transform bullet1Pos;
	public Transform bullet2Pos;
	public int pooledAmount = 10;
	
	List<GameObject> bullets;
	
	public bool fireing;
	public AudioClip MgunShootSound;
	public int ammo;

	public bool firstFire;
	
	void OnEnable(){
		endFire();
		firstFire = false;
		// The pool of pooledAmount inactive bullets is built on the first enable and kept.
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
		// Starts hidden. OnEnable runs before Start, so the pool already exists by this point.
		gameObject.SetActive(false);
	}
	
	public void Fire(){
		if(!firstFire){
			firstFire = true;
			FireNow();
		}
		InvokeRepeating("FireNow", 0.2f,0.2f);
	}
	
	public void endFire(){
		firstFire = false;
		CancelInvoke();
	}

	public void FireNow () {
		// Ammo is read from PlayerPrefs and written back on every shot, so the saved Lep_Ammo
		// value is the count used here.
		int ammo = PlayerPrefs.GetInt("Lep_Ammo");
		if(ammo >= 1){
			AudioSource.PlayClipAtPoint(MgunShootSound, transform.position);
			ammo = ammo - 1;
			FireNow2();
			if(ammo <= 0){
				ammo = 0;
			}
			PlayerPrefs.SetInt("Lep_Ammo", ammo);
			for (int i = 0; i < bullets.Count; i++){
				if(!bullets[i].activeInHierarchy){
					bullets[i].transform.position = bullet1Pos.position;
					bullets[i].transform.rotation = bullet1Pos.rotation;
					bullets[i].SetActive(true);

					break;
				}
			}
		}
	}

	public void FireNow2(){
		for (int i = 0; i < bullets.Count; i++){
			if(!bullets[i].activeInHierarchy){
				bullets[i].transform.position = bullet2Pos.position;
				bullets[i].transform.rotation = bullet2Pos.rotation;
				bullets[i].SetActive(true);

				break;
			}
		}
	}
	
	void OnDisable() {
		firstFire = false;
		CancelInvoke();
	}
}
