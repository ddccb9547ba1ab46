/*
 * Enemy that Attack removes with a smash effect while lifes is above zero. RocketAttack removes it
 * once lifes, after losing 6, is zero or less.
 */
using UnityEngine;

public class lep_Enemy2 : MonoBehaviour {

	public int lifes = 1;
	public bool dead;
	public GameObject enemySmash;
	
	public void Attack(){
		
		if (lifes > 0){
			Instantiate(enemySmash, transform.position, transform.rotation);
			gameObject.SetActive(false);
		}
		else{
			// This runs only when lifes is already zero or below.
			lifes--;
           
		}
		} 
		
		public void RocketAttack(){
			lifes-= 6;
			GameObject splat = Instantiate(enemySmash, transform.position, transform.rotation);
			
			splat.transform.parent = null;
			
			if (lifes <= 0){
				
				gameObject.SetActive(false);
			}
		}
}
