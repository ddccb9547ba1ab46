using UnityEngine;

public class loading : MonoBehaviour {

	public dfTextureSprite loadingTexture;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Nothing in this class hides the texture again.
	/// </summary>
	public void showLoading(){
		loadingTexture.IsVisible = true;
	}
}
