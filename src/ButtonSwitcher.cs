using UnityEngine;

public class ButtonSwitcher : MonoBehaviour {
	public dfButton exitButton;
	// Use this for initialization
	void Start () {
		// Only the stored value "ios" hides the button; a missing key reads as empty and leaves it
		// shown.
		if (PlayerPrefs.GetString ( "appstore" ) == "ios")
		{
			exitButton.IsEnabled = false;
			exitButton.IsVisible = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
