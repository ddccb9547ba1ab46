// Stand-in for the Unity engine's services and built-in components (UnityEngine): time, input, saved values,
// levels, logging, 2D contacts and rays, bodies, renderers, animators, sound and the camera. They keep what
// the scripts set and what the host feeds in; nothing is drawn, simulated or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum KeyCode { N }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch { public TouchPhase phase; }

	// The host sets what is held; a key's or the button's down and up last one frame.
	public static class Input {
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly List<Touch> touches = new List<Touch>();
		public static bool mouseHeld, mouseDown, mouseUp;
		public static bool GetKey(KeyCode key) => keys.Contains(key);
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
		public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
	}

	// There are no scene files: a level asked for is recorded, and the host builds its objects.
	public static class Application {
		public static int loadedLevel;
		public static object levelRequested;
		public static bool quitRequested;
		public static void LoadLevel(int index) => levelRequested = index;
		public static void LoadLevel(string name) => levelRequested = name;
		public static void Quit() => quitRequested = true;
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, object> saved = new Dictionary<string, object>();
		public static int GetInt(string key) => saved.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static void SetInt(string key, int value) => saved[key] = value;
		public static string GetString(string key) => saved.TryGetValue(key, out var v) && v is string s ? s : "";
		public static void SetString(string key, string value) => saved[key] = value;
		public static void DeleteAll() => saved.Clear();
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0) { }
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public static class Physics2D {
		public static Vector2 gravity = new Vector2(0, -9.81f);

		// The nearest live box the ray crosses within the distance; a ray that starts inside a box hits it.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) {
			var best = new RaycastHit2D { distance = float.MaxValue };
			float length = ((Vector3)direction).magnitude;
			foreach (var box in Engine.components.OfType<BoxCollider2D>().Where(b => b.Runs)) {
				Vector2 centre = box.transform.position;
				float near = 0, far = distance;
				foreach (var (o, d, c, half) in new[] { (origin.x, direction.x / length, centre.x, box.size.x / 2), (origin.y, direction.y / length, centre.y, box.size.y / 2) }) {
					if (Math.Abs(d) < 1e-6f) {
						if (Math.Abs(o - c) > half) far = -1;
						continue;
					}
					float t1 = (c - half - o) / d, t2 = (c + half - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < best.distance) best = new RaycastHit2D { collider = box, distance = near };
			}
			return best;
		}
	}

	public struct RaycastHit2D {
		public Collider2D collider;
		public float distance;
		public Transform transform => collider?.transform;
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public bool isKinematic;
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D {
		public Vector2 size = Vector2.one;
	}

	public class Collision2D {
		public Collider2D collider;
		public Collision2D(Collider2D other) { collider = other; }
	}

	public class Sprite : Object { }

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class Animator : Behaviour {
		public readonly HashSet<string> triggers = new HashSet<string>();
		public void SetTrigger(string name) => triggers.Add(name);
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public static readonly List<AudioClip> clipsPlayed = new List<AudioClip>();
		public int plays;
		public void Play() => plays++;
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => clipsPlayed.Add(clip);
	}

	// A camera at the origin that maps screen points one to one onto world units.
	public class Camera : Behaviour {
		internal static Camera mainCamera;
		public static Camera main => mainCamera ??= new GameObject("Main Camera").AddComponent<Camera>();
		public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + position;
	}
}
