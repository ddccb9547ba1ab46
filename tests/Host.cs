using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in's state is global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for every test: a cleared engine and scripts' statics, frames, and new objects.
/// </summary>
public abstract class Host {
	// Exact in binary, so frames add up to invoke times exactly.
	protected const float Dt = 1f / 64;

	protected Host() {
		Engine.Reset();
		lep_Mover.nGunSelected = lep_Mover.sGunSelected = lep_Mover.mGunSelected = lep_Mover.rGunSelected = false;
		lookAt2D.canFollow = advertHider.loaded = playerControls.isDead = graviSimpleMove.stoped = Lep_Main_UI.worldDone = false;
	}

	protected static void Run(float seconds) {
		for (float t = 0; t < seconds - 1e-4f; t += Dt) Engine.Frame(Dt);
	}

	protected static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged") {
		var go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<BoxCollider2D>();
		return go;
	}

	// An effect or drop prefab, counted by its tag; the prefab itself counts one.
	protected static GameObject Fx(string tag) => new GameObject(tag) { tag = tag };

	protected static T Control<T>(bool visible = true) where T : MonoBehaviour, new() {
		var control = new GameObject(typeof(T).Name).AddComponent<T>();
		if (control is dfControl c) c.IsVisible = visible;
		return control;
	}

	protected static Collider2D Col(GameObject go) => go.GetComponent<Collider2D>();

	protected static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;
}

/// <summary>
/// Stands for the receivers of the messages that the scripts send to objects outside this code.
/// </summary>
public class Told : MonoBehaviour {
	public readonly List<string> got = new List<string>();
	void shieldOn() => got.Add("shieldOn");
	void godModeOn() => got.Add("godModeOn");
	void gameOver() => got.Add("gameOver");
	void Hit() => got.Add("Hit");
	void stopJumping() => got.Add("stopJumping");
}
