/*
 * Plays stage 225 from start to finish: it resets the engine, saves 10 ammo, builds the stage and
 * runs two seconds. It then walks the player right and fires until the devil object goes inactive,
 * picks up the key clone and enters the door, printing the HUD's counters after each step.
 * Contacts are sent as messages because nothing simulates collisions.
 */
using System;
using UnityEngine;

/// <summary>
/// Plays stage 1 - 1 through the engine stand-in. It does the engine's part only: it builds the scene,
/// runs frames, delivers the contacts the physics engine would and presses the HUD's buttons.
/// </summary>
public static class Program {
	/// <summary>
	/// The frame length: 30 frames per second.
	/// </summary>
	const float Dt = 1f / 30;
	static PlatformerStage stage;

	public static void Main() {
		Engine.Reset();
		PlayerPrefs.SetInt("Lep_Ammo", 10);
		stage = new PlatformerStage(225);
		Run(2);
		Console.WriteLine("== " + stage.ui.staqeText.Text);
		Show();

		WalkTo(3);
		var devil = stage.devil;
		while (devil.activeSelf) {
			stage.ui.shoot();
			Run(Dt);
			var bullet = GameObject.Find("Bullet(Clone)");
			while (bullet.activeSelf && bullet.transform.position.x < devil.transform.position.x - 0.5f) Run(Dt);
			Console.WriteLine("A bullet hits the devil.");
			bullet.SendMessage("OnTriggerStay2D", devil.GetComponent<Collider2D>());
			Run(Dt);
		}
		Console.WriteLine("The devil is killed.");
		Show();

		var key = GameObject.Find("Key(Clone)");
		WalkTo(key.transform.position.x);
		key.SendMessage("OnTriggerEnter2D", stage.player.GetComponent<Collider2D>());
		Run(Dt);
		Console.WriteLine("The key is taken.");
		Show();

		WalkTo(stage.door.transform.position.x);
		stage.door.SendMessage("OnTriggerEnter2D", stage.player.GetComponent<Collider2D>());
		Console.WriteLine("The player enters the door.");
		Run(1.5f);
		Show();
		Console.WriteLine("Lep_Stage_1: " + PlayerPrefs.GetInt("Lep_Stage_1"));
		Console.WriteLine("Win panel shown: " + (stage.ui.WIN_Panel.IsVisible && stage.ui.WIN_Panel.Opacity >= 1 ? "yes" : "no"));
	}

	static void Run(float seconds) {
		// The 1e-4 slack stops float error from adding a frame. For example, Run(Dt) runs exactly
		// one frame and Run(2) runs 60.
		for (float t = 0; t < seconds - 1e-4f; t += Dt) Engine.Frame(Dt);
	}

	static void WalkTo(float x) {
		stage.mover.MoveRight();
		while (stage.player.transform.position.x < x) Run(Dt);
		stage.mover.StopRight();
		Console.WriteLine("The player walks to x = " + stage.player.transform.position.x.ToString("0.0") + ".");
	}

	static void Show() {
		var ui = stage.ui;
		// Counts the visible hearts, from 0 to 3.
		int hearts = (ui.heart1.IsVisible ? 1 : 0) + (ui.heart2.IsVisible ? 1 : 0) + (ui.heart3.IsVisible ? 1 : 0);
		Console.WriteLine("   stars " + ui.starsCounter.Text + ", ammo " + ui.ammoCounter.Text + ", keys " + lep_inGameUI.key + ", hearts " + hearts);
	}
}
