/*
 * Records level starts from an object that survives scene loads. After each enable, the first
 * Update stores the loaded scene index minus one as the stage. Flurry_SceneHasStarted is called
 * from outside. It maps that stage to a world and a stage within that world, then broadcasts
 * "Level world - stage started" to the persistent object found by name. Update also sets
 * worldNumber from the static Stage1Manager.reachedStage, but Flurry_SceneHasStarted overwrites it
 * for stages up to 60.
 */
using UnityEngine;

public class flurryLevelScrip : MonoBehaviour {
	
	public GameObject FlurryPersistentObject;
	
	public int reachedStage;
	/// <summary>
	/// The latch is static, so all instances share it, and OnEnable reopens it for the next Update.
	/// </summary>
	public static bool locker;
	public int worldNumber = 1;

	void Awake () {
		DontDestroyOnLoad (this.gameObject);
	}
	
	void OnEnable () {
		locker = false;
		FlurryPersistentObject = GameObject.Find("FlurryPersistantObject");
		
	}
	void Update () {
		
		if (!locker){
			locker = true;
			reachedStage = Application.loadedLevel;
			reachedStage--;
		}
		
		if (Stage1Manager.reachedStage >= 21 && Stage1Manager.reachedStage <= 40){
			worldNumber = 2;
		}
		// These ranges share their end values. At 40 both the 21–40 and 40–60 tests pass, and the
		// later one wins, so the world is 3.
		if (Stage1Manager.reachedStage >= 40 && Stage1Manager.reachedStage <= 60){
			worldNumber = 3;
		}
		if (Stage1Manager.reachedStage >= 60 && Stage1Manager.reachedStage <= 80){
			worldNumber = 4;
		}
		if (Stage1Manager.reachedStage >= 80 && Stage1Manager.reachedStage <= 100){
			worldNumber = 5;
		}
		if (Stage1Manager.reachedStage >= 100 && Stage1Manager.reachedStage <= 120){
			worldNumber = 6;
		}
	}
	
	public void Flurry_SceneHasStarted () {
	
		// A stage above 60 matches none of the three branches, so nothing is broadcast.
		if (reachedStage < 20){
			worldNumber = 1;
			FlurryPersistentObject.BroadcastMessage("TrackEvent", "Level " + worldNumber + " - " + reachedStage + " started");
			print ("FLURRY: Broadcasted TrackEvent & Level " + worldNumber + " - " + reachedStage + " started");
		}
		
		if (reachedStage >= 20 && reachedStage <= 40){
			// Rebases the stage to its place in the world. Example: 25 becomes 5 with world 2, and
			// 40 becomes 20, so the third test then fails.
			reachedStage = reachedStage - 20;
			worldNumber = 2;
			FlurryPersistentObject.BroadcastMessage("TrackEvent", "Level " + worldNumber + " - " + reachedStage + " started");
			print ("FLURRY: Broadcasted TrackEvent & Level " + worldNumber + " - " + reachedStage + " started");
		}
		
		if (reachedStage >= 40 && reachedStage <= 60){
			reachedStage = reachedStage - 40;
			worldNumber = 3;
			FlurryPersistentObject.BroadcastMessage("TrackEvent", "Level " + worldNumber + " - " + reachedStage + " started");
			print ("FLURRY: Broadcasted TrackEvent & Level " + worldNumber + " - " + reachedStage + " started");
		}
	}	
}
