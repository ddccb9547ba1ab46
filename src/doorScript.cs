/*
 * Marks a stage as cleared when the player enters the exit trigger holding enough keys. Start
 * turns the scene index into a stage number by subtracting 224, so scene 225 is stage 1. On a
 * qualifying entry the door saves progress to PlayerPrefs, hides the door sprite, sends haveWon to
 * the player and plays a sound. Stages 1 to 20 advance Lep_Stage_1 and stages 21 to 40 advance
 * Lep_Stage_2, and saved progress only ever moves upward.
 */
using UnityEngine;

public class doorScript : MonoBehaviour {
	
	/// <summary>
	/// Stage number, overwritten in Start from the scene index, so any value set in the inspector
	/// is ignored.
	/// </summary>
	public int lvl;
	/// <summary>
	/// Compared with the static key count in lep_inGameUI, which keyScript raises by one per
	/// pickup.
	/// </summary>
	public int keysNeeded;
	public SpriteRenderer openDoor;
	
	public AudioClip doorSound;
	/// <summary>
	/// Set on the first qualifying entry so later trigger entries neither save progress nor message
	/// the player again.
	/// </summary>
	public bool exited;
	
	// Use this for initialization
	void Start () {
		lvl = Application.loadedLevel;
		lvl = lvl - 224;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter2D(Collider2D col){
		if(col.tag == ("Player") && lep_inGameUI.key >= keysNeeded && !exited){
			exited = true;
			stageUnlocker();
			openDoor.enabled = false;
			// SendMessage with default options expects a haveWon receiver on the player's object.
			col.SendMessage("haveWon");
			// PlayClipAtPoint uses its own temporary source, so the sound plays independently of
			// the door's components.
			AudioSource.PlayClipAtPoint(doorSound, transform.position);
		}
	}
	
	/// <summary>
	/// Each branch stores the cleared stage number only when the saved value is lower, and a
	/// missing key reads as 0. Example: clearing stage 3 with Lep_Stage_1 at 0 or 2 stores 3, while
	/// with it at 5 nothing changes, so replaying an earlier stage never lowers progress.
	/// </summary>
	void stageUnlocker(){
	//World 1
		if(lvl == 1){
			if(PlayerPrefs.GetInt("Lep_Stage_1") <= 0){
				PlayerPrefs.SetInt("Lep_Stage_1", 1);
			}
		}
		if(lvl == 2){
			if(PlayerPrefs.GetInt("Lep_Stage_1") <= 1){
				PlayerPrefs.SetInt("Lep_Stage_1", 2);
			}
		}
		if(lvl == 3){
			if(PlayerPrefs.GetInt("Lep_Stage_1") <= 2){
				PlayerPrefs.SetInt("Lep_Stage_1", 3);
			}
		}
		if(lvl == 4){
			if(PlayerPrefs.GetInt("Lep_Stage_1") <= 3){
				PlayerPrefs.SetInt("Lep_Stage_1", 4);
			}
		}
		if(lvl == 5){
			if(PlayerPrefs.GetInt("Lep_Stage_1") <= 4){
				PlayerPrefs.SetInt("Lep_Stage_1", 5);
			}
		}
		if(lvl == 6){
			if(PlayerPrefs.GetInt("Lep_Stage_1") <= 5){
				PlayerPrefs.SetInt("Lep_Stage_1", 6);
			}
		}
		if(lvl == 7){
			if(PlayerPrefs.GetInt("Lep_Stage_1") <= 6){
				PlayerPrefs.SetInt("Lep_Stage_1", 7);
			}
		}
		if(lvl == 8){
			if(PlayerPrefs.GetInt("Lep_Stage_1") <= 7){
				PlayerPrefs.SetInt("Lep_Stage_1", 8);
			}
		}
		if(lvl == 9){
			if(PlayerPrefs.GetInt("Lep_Stage_1") <= 8){
				PlayerPrefs.SetInt("Lep_Stage_1", 9);
			}
		}
		if(lvl == 10){
			if(PlayerPrefs.GetInt("Lep_Stage_1") <= 9){
				PlayerPrefs.SetInt("Lep_Stage_1", 10);
			}
		}
		if(lvl == 11){
			if(PlayerPrefs.GetInt("Lep_Stage_1") <= 10){
				PlayerPrefs.SetInt("Lep_Stage_1", 11);
			}
		}
		if(lvl == 12){
			if(PlayerPrefs.GetInt("Lep_Stage_1") <= 11){
				PlayerPrefs.SetInt("Lep_Stage_1", 12);
			}
		}
		if(lvl == 13){
			if(PlayerPrefs.GetInt("Lep_Stage_1") <= 12){
				PlayerPrefs.SetInt("Lep_Stage_1", 13);
			}
		}
		if(lvl == 14){
			if(PlayerPrefs.GetInt("Lep_Stage_1") <= 13){
				PlayerPrefs.SetInt("Lep_Stage_1", 14);
			}
		}
		if(lvl == 15){
			if(PlayerPrefs.GetInt("Lep_Stage_1") <= 14){
				PlayerPrefs.SetInt("Lep_Stage_1", 15);
			}
		}
		if(lvl == 16){
			if(PlayerPrefs.GetInt("Lep_Stage_1") <= 15){
				PlayerPrefs.SetInt("Lep_Stage_1", 16);
			}
		}
		if(lvl == 17){
			if(PlayerPrefs.GetInt("Lep_Stage_1") <= 16){
				PlayerPrefs.SetInt("Lep_Stage_1", 17);
				print("stage 18 end");
			}
		}
		if(lvl == 18){
			if(PlayerPrefs.GetInt("Lep_Stage_1") <= 17){
				PlayerPrefs.SetInt("Lep_Stage_1", 18);
				print("stage 19 end");
			}
		}
		if(lvl == 19){
			if(PlayerPrefs.GetInt("Lep_Stage_1") <= 18){
				PlayerPrefs.SetInt("Lep_Stage_1", 19);
			}
		}
		if(lvl == 20){
			if(PlayerPrefs.GetInt("Lep_Stage_1") <= 19){
				PlayerPrefs.SetInt("Lep_Stage_1", 20);
				print("Unlocking world 2");
				// This flag is set only when stage 20 raises the first world's key to 20.
				PlayerPrefs.SetInt("Lep_World_1_Finish", 1);
			}
		}
	//World 2
		if(lvl == 21){
			if(PlayerPrefs.GetInt("Lep_Stage_2") <= 0){
				PlayerPrefs.SetInt("Lep_Stage_2", 1);
			}
		}
		if(lvl == 22){
			if(PlayerPrefs.GetInt("Lep_Stage_2") <= 1){
				PlayerPrefs.SetInt("Lep_Stage_2", 2);
			}
		}
		if(lvl == 23){
			if(PlayerPrefs.GetInt("Lep_Stage_2") <= 2){
				PlayerPrefs.SetInt("Lep_Stage_2", 3);
			}
		}
		if(lvl == 24){
			if(PlayerPrefs.GetInt("Lep_Stage_2") <= 3){
				PlayerPrefs.SetInt("Lep_Stage_2", 4);
			}
		}
		if(lvl == 25){
			if(PlayerPrefs.GetInt("Lep_Stage_2") <= 4){
				PlayerPrefs.SetInt("Lep_Stage_2", 5);
			}
		}
		if(lvl == 26){
			if(PlayerPrefs.GetInt("Lep_Stage_2") <= 5){
				PlayerPrefs.SetInt("Lep_Stage_2", 6);
			}
		}
		if(lvl == 27){
			if(PlayerPrefs.GetInt("Lep_Stage_2") <= 6){
				PlayerPrefs.SetInt("Lep_Stage_2", 7);
			}
		}
		if(lvl == 28){
			if(PlayerPrefs.GetInt("Lep_Stage_2") <= 7){
				PlayerPrefs.SetInt("Lep_Stage_2", 8);
			}
		}
		if(lvl == 29){
			if(PlayerPrefs.GetInt("Lep_Stage_2") <= 8){
				PlayerPrefs.SetInt("Lep_Stage_2", 9);
			}
		}
		if(lvl == 30){
			if(PlayerPrefs.GetInt("Lep_Stage_2") <= 9){
				PlayerPrefs.SetInt("Lep_Stage_2", 10);
			}
		}
		if(lvl == 31){
			if(PlayerPrefs.GetInt("Lep_Stage_2") <= 10){
				PlayerPrefs.SetInt("Lep_Stage_2", 11);
			}
		}
		if(lvl == 32){
			if(PlayerPrefs.GetInt("Lep_Stage_2") <= 11){
				PlayerPrefs.SetInt("Lep_Stage_2", 12);
			}
		}
		if(lvl == 33){
			if(PlayerPrefs.GetInt("Lep_Stage_2") <= 12){
				PlayerPrefs.SetInt("Lep_Stage_2", 13);
			}
		}
		if(lvl == 34){
			if(PlayerPrefs.GetInt("Lep_Stage_2") <= 13){
				PlayerPrefs.SetInt("Lep_Stage_2", 14);
			}
		}
		if(lvl == 35){
			if(PlayerPrefs.GetInt("Lep_Stage_2") <= 14){
				PlayerPrefs.SetInt("Lep_Stage_2", 15);
			}
		}
		if(lvl == 36){
			if(PlayerPrefs.GetInt("Lep_Stage_2") <= 15){
				PlayerPrefs.SetInt("Lep_Stage_2", 16);
			}
		}
		if(lvl == 37){
			if(PlayerPrefs.GetInt("Lep_Stage_2") <= 16){
				PlayerPrefs.SetInt("Lep_Stage_2", 17);
				print("stage 18 end");
			}
		}
		if(lvl == 38){
			if(PlayerPrefs.GetInt("Lep_Stage_2") <= 17){
				PlayerPrefs.SetInt("Lep_Stage_2", 18);
				print("stage 19 end");
			}
		}
		if(lvl == 39){
			if(PlayerPrefs.GetInt("Lep_Stage_2") <= 18){
				PlayerPrefs.SetInt("Lep_Stage_2", 19);
			}
		}
		if(lvl == 40){
			if(PlayerPrefs.GetInt("Lep_Stage_2") <= 19){
				PlayerPrefs.SetInt("Lep_Stage_2", 20);
				print("Unlocking world 2");
				// This flag is set only when stage 40 raises the second world's key to 20.
				PlayerPrefs.SetInt("Lep_World_2_Finish", 1);
			}
		}
	}
}
