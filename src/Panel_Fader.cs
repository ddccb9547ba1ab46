/*
 * Each frame moves the panel's opacity toward 1 while fadeLock is false and toward 0 while it is
 * true; fadeIn and fadeOut only set that flag.
 */
using UnityEngine;

public class Panel_Fader : MonoBehaviour {

	public dfScrollPanel stagePanel;
	public bool fadeLock;
	public float fadeSpeed = 2;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (stagePanel.Opacity <= 1 && fadeLock == false) {
			stagePanel.Opacity += fadeSpeed * Time.deltaTime;
		}
		// Clamps any overshoot. At fadeSpeed 2, a fade from 0 to 1 takes about half a second.
		if (stagePanel.Opacity >= 1 && fadeLock == false) {
			stagePanel.Opacity = 1;		
		}
		if (stagePanel.Opacity >= 0 && fadeLock == true) {
			stagePanel.Opacity -= fadeSpeed * Time.deltaTime;
		}
		if (stagePanel.Opacity <= 0 && fadeLock == true) {
			stagePanel.Opacity = 0;		
		}
	}
	public void fadeIn() {
		fadeLock = true;
	}
	public void fadeOut() {
		fadeLock = false;
	}
}
