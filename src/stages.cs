/*
 * Drives a stage-select screen. Start reads the saved stageIs value and enables stage buttons 1
 * through that value, up to 20, leaving index 0 alone. Each loadScene method loads one scene by
 * name; loadGame and loadScene_01 both load GameScene. gameSelect loads by build index instead.
 * exitGame asks a persistent object found by name to show an ad, then quits three seconds later.
 */
using UnityEngine;

public class stages : MonoBehaviour {

	public int stagesInt;
	public dfButton[] stageButton;
	public GameObject CBPersistentObject;

	// Use this for initialization
	void Start () {
		// GetInt returns 0 when the key is missing, so a fresh install enables none of these
		// buttons. For example, a saved 3 enables stageButton[1], [2] and [3].
		stagesInt = PlayerPrefs.GetInt ("stageIs");
		
		// Looked up once here; exitGame sends its ad message to whatever this returns.
		CBPersistentObject = GameObject.Find ("ChartboostPersistentObject");
		// The array needs an entry at every index up to the saved value, capped at 20. Values
		// above 20 unlock nothing further.
		if (stagesInt >= 1) {
			stageButton[1].IsEnabled = true;
		}
		if (stagesInt >= 2) {
			stageButton[2].IsEnabled = true;
		}
		if (stagesInt >= 3) {
			stageButton[3].IsEnabled = true;
		}
		if (stagesInt >= 4) {
			stageButton[4].IsEnabled = true;
		}
		if (stagesInt >= 5) {
			stageButton[5].IsEnabled = true;
		}
		if (stagesInt >= 6) {
			stageButton[6].IsEnabled = true;
		}
		if (stagesInt >= 7) {
			stageButton[7].IsEnabled = true;
		}
		if (stagesInt >= 8) {
			stageButton[8].IsEnabled = true;
		}
		if (stagesInt >= 9) {
			stageButton[9].IsEnabled = true;
		}
		if (stagesInt >= 10) {
			stageButton[10].IsEnabled = true;
		}
		if (stagesInt >= 11) {
			stageButton[11].IsEnabled = true;
		}
		if (stagesInt >= 12) {
			stageButton[12].IsEnabled = true;
		}
		if (stagesInt >= 13) {
			stageButton[13].IsEnabled = true;
		}
		if (stagesInt >= 14) {
			stageButton[14].IsEnabled = true;
		}
		if (stagesInt >= 15) {
			stageButton[15].IsEnabled = true;
		}
		if (stagesInt >= 16) {
			stageButton[16].IsEnabled = true;
		}
		if (stagesInt >= 17) {
			stageButton[17].IsEnabled = true;
		}
		if (stagesInt >= 18) {
			stageButton[18].IsEnabled = true;
		}
		if (stagesInt >= 19) {
			stageButton[19].IsEnabled = true;
		}
		if (stagesInt >= 20) {
			stageButton[20].IsEnabled = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void loadGame() {
		Application.LoadLevel ("GameScene");
	}
	public void loadScene_01() {
		Application.LoadLevel ("GameScene");
	}
	public void loadScene_02() {
		Application.LoadLevel ("GameScene2");
	}
	public void loadScene_03() {
		Application.LoadLevel ("GameScene3");
	}
	public void loadScene_04() {
		Application.LoadLevel ("GameScene4");
	}
	public void loadScene_05() {
		Application.LoadLevel ("GameScene5");
	}
	public void loadScene_06() {
		Application.LoadLevel ("GameScene6");
	}
	public void loadScene_07() {
		Application.LoadLevel ("GameScene7");
	}
	public void loadScene_08() {
		Application.LoadLevel ("GameScene8");
	}
	public void loadScene_09() {
		Application.LoadLevel ("GameScene9");
	}
	public void loadScene_10() {
		Application.LoadLevel ("GameScene10");
	}
	public void loadScene_11() {
		Application.LoadLevel ("GameScene11");
	}
	public void loadScene_12() {
		Application.LoadLevel ("GameScene12");
	}
	public void loadScene_13() {
		Application.LoadLevel ("GameScene13");
	}
	public void loadScene_14() {
		Application.LoadLevel ("GameScene14");
	}
	public void loadScene_15() {
		Application.LoadLevel ("GameScene15");
	}
	public void loadScene_16() {
		Application.LoadLevel ("GameScene16");
	}
	public void loadScene_17() {
		Application.LoadLevel ("GameScene17");
	}
	public void loadScene_18() {
		Application.LoadLevel ("GameScene18");
	}
	public void loadScene_19() {
		Application.LoadLevel ("GameScene19");
	}
	public void loadScene_20() {
		Application.LoadLevel ("GameScene20");
	}
	public void gameSelect() {
		// Loads build index 102 rather than a scene name, so the result depends on the build
		// settings order.
		Application.LoadLevel(102);
	}
	public void exitGame() {
		// quitNow is found by its string name, so renaming it breaks the delayed quit.
		Invoke ("quitNow", 3);
		CBPersistentObject.SendMessage ("ShowChartboostAd");
	}
	public void quitNow() {
		Application.Quit ();
	}
}
