/*
 * Reports a level-start event for the loaded scene. On enable it finds the persistent object by
 * name, fills the stage and world fields, then broadcasts a TrackEvent string to that object. The
 * world number comes from the static cj_Stages.reachedStage, not from this object's own stage
 * field: 103–123 gives 1, 124–144 gives 2 and 145–164 gives 3. Any other value keeps the previous
 * world, which starts at 1.
 */
using UnityEngine;

public class flurryGH : MonoBehaviour {
	
	public GameObject FlurryPersistentObject;
	public int reachedStage;
	public bool lockerGH;
	public int worldNumber = 1;

	void Awake () {
	}
	
	void OnEnable () {
		lockerGH = false;
		// When no object has exactly this name, Find returns null, and the broadcasts below then
		// have no target.
		FlurryPersistentObject = GameObject.Find("FlurryPersistantObject");
		// Update reads the stage and world first, so the event names the loaded scene.
		Update();
		Flurry_SceneHasStarted() ; 
	}

	void Update () {		
		reachedStage = Application.loadedLevel;
		if (!lockerGH){
			lockerGH = true;
			reachedStage = Application.loadedLevel;
		}
		
		// Example: a cj_Stages.reachedStage of 130 passes only the second range, so worldNumber
		// becomes 2.
		if (cj_Stages.reachedStage >= 103 && cj_Stages.reachedStage <= 123){
			worldNumber = 1;
		}
		if (cj_Stages.reachedStage >= 124 && cj_Stages.reachedStage <= 144){
			worldNumber = 2;
		}
		if (cj_Stages.reachedStage >= 145 && cj_Stages.reachedStage <= 164){
			worldNumber = 3;
		}
	}
	
	public void Flurry_SceneHasStarted () {
			// Each branch adds its own world digit in front of the event text, and a worldNumber
			// outside 1–3 sends nothing.
			if (worldNumber == 1){
				FlurryPersistentObject.BroadcastMessage("TrackEvent", "1 GH_World " + worldNumber + " - " + reachedStage + " GEOH Level started");
			print ("FLURRY GeoHero: Level " + worldNumber + " - " + reachedStage + " GeoH Level started");	
		}
	if (worldNumber == 2){
				FlurryPersistentObject.BroadcastMessage("TrackEvent", "2 GH_World " + worldNumber + " - " + reachedStage + " GEOH Level started");
			print ("FLURRY GeoHero: Level " + worldNumber + " - " + reachedStage + " GEOH Level started");	
		}
		if (worldNumber == 3){
				FlurryPersistentObject.BroadcastMessage("TrackEvent", "3 GH_World " + worldNumber + " - " + reachedStage + " GEOH Level started");
			print ("FLURRY GeoHero: Level " + worldNumber + " - " + reachedStage + " GEOH Level started");	
		}
	}

}
