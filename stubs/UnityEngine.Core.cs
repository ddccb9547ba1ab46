// Stand-in for the Unity engine's core (UnityEngine): objects, components, transforms, callbacks by name,
// messages and invokes. No rendering and no physics simulation: Engine is the host's handle for running
// frames and clearing everything between runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }

	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// The original is cast to GameObject, so instantiating a component throws here. Unity
		/// accepts a component, clones its whole game object and returns the copy of that
		/// component.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object => (T)(Object)Engine.Clone((GameObject)(Object)original, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			var clone = Engine.Clone((GameObject)(Object)original, root => {
				root.transform.position = position;
				root.transform.rotation = rotation;
			});
			return (T)(Object)clone;
		}
		/// <summary>
		/// Destruction happens at once and works only for game objects. Unity defers destruction to
		/// the end of the current frame and, when given a component, removes just that component.
		/// </summary>
		public static void Destroy(Object obj) => Engine.Destroy((GameObject)obj);
		// No scene is ever unloaded here.
		public static void DontDestroyOnLoad(Object target) { }
		internal Object CopyFields() => (Object)MemberwiseClone();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => gameObject.SendMessage(methodName, value, options);
		public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, null, options);
		public void SendMessageUpwards(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) => gameObject.SendMessageUpwards(methodName, options);
		internal virtual void Activated(bool on) { }
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		internal bool awoken, started;
		public bool enabled {
			get => isEnabled;
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable", null);
			}
		}
		internal bool Runs => isEnabled && gameObject.activeInHierarchy;
		internal override void Activated(bool on) {
			if (on && !awoken) {
				awoken = true;
				Engine.Call(this, "Awake", null);
			}
			if (isEnabled && awoken) Engine.Call(this, on ? "OnEnable" : "OnDisable", null);
		}
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Pending { target = this, method = methodName, due = Engine.time + time });
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.invokes.Add(new Engine.Pending { target = this, method = methodName, due = Engine.time + time, rate = repeatRate });
		public void CancelInvoke() => Engine.invokes.RemoveAll(p => p.target == this);
		public bool IsInvoking(string methodName) => Engine.invokes.Exists(p => p.target == this && p.method == methodName);
		public static void print(object message) => Debug.Log(message);
	}

	public class GameObject : Object {
		/// <summary>
		/// Any string is accepted as a tag here. Unity throws when a tag that is not defined in the
		/// project is assigned.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; } = true;
		internal bool destroyed;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name = "New Game Object") {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) {
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Propagate(value);
		}
		internal void SetActiveQuietly(bool value) => activeSelf = value;

		// Tells every component below that has come to life or gone out of it.
		internal void Propagate(bool on) {
			foreach (var c in components.ToArray()) c.Activated(on);
			foreach (var child in transform.children.ToArray())
				if (child.gameObject.activeSelf) child.gameObject.Propagate(on);
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			Engine.components.Add(c);
			if (activeInHierarchy) c.Activated(true);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

		// Calls the method on every component here, private ones too; says whether any had it.
		bool Deliver(string methodName, object value) {
			bool received = false;
			foreach (var c in components.ToArray()) received |= Engine.Call(c, methodName, value);
			return received;
		}
		static void NoReceiver(bool received, string methodName, SendMessageOptions options) {
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			if (activeInHierarchy) NoReceiver(Deliver(methodName, value), methodName, options);
		}
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		public void SendMessageUpwards(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			if (!activeInHierarchy) return;
			bool received = false;
			for (var t = transform; t != null; t = t.parent) received |= t.gameObject.Deliver(methodName, null);
			NoReceiver(received, methodName, options);
		}

		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			if (activeInHierarchy) NoReceiver(Broadcast(methodName, value), methodName, options);
		}
		bool Broadcast(string methodName, object value) {
			bool received = Deliver(methodName, value);
			foreach (var child in transform.children.ToArray())
				if (child.gameObject.activeInHierarchy) received |= child.gameObject.Broadcast(methodName, value);
			return received;
		}
	}

	public class Transform : Component {
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position {
			// There is no scale: world position combines only the parents' positions and
			// rotations. Unity also applies the parents' scale.
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}
		// A quaternion assigned is normalised, as in the engine.
		public Quaternion rotation {
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value.normalized : Quaternion.Inverse(parentTransform.rotation) * value.normalized;
		}
		// Setting the parent keeps the world pose.
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}
		public Vector3 up => rotation * Vector3.up;
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public void Translate(Vector3 translation, Space relativeTo = Space.Self) => position += relativeTo == Space.Self ? rotation * translation : translation;
		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) {
			var turn = Quaternion.Euler(eulers);
			rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
		}
		public void LookAt(Vector3 worldPosition) {
			if ((worldPosition - position).magnitude > 1e-5f) rotation = Quaternion.LookRotation(worldPosition - position);
		}
	}

	/// <summary>
	/// The host's handle on the stand-in engine: Frame runs one frame, Reset clears every object, invoke,
	/// saved value, input and setting between runs.
	/// </summary>
	public static class Engine {
		internal class Pending { public MonoBehaviour target; public string method; public double due; public float rate; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static double time;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Frame(float dt) {
			Time.deltaTime = dt * Time.timeScale;
			var live = components.OfType<MonoBehaviour>().ToArray();
			foreach (var b in live)
				if (!b.started && b.Runs) {
					b.started = true;
					Call(b, "Start", null);
				}
			// FixedUpdate runs exactly once per frame, with the same deltaTime as Update. Unity
			// runs FixedUpdate on its own fixed timestep, zero or more times per frame.
			foreach (var step in new[] { "FixedUpdate", "Update" })
				foreach (var b in live)
					if (b.started && b.Runs) Call(b, step, null);
			time += Time.deltaTime;
			for (var next = Due(); next != null; next = Due()) {
				if (next.rate > 0) next.due += next.rate;
				else invokes.Remove(next);
				Call(next.target, next.method, null);
			}
			Input.mouseDown = Input.mouseUp = false;
			Input.keysDown.Clear();
		}
		static Pending Due() => invokes.Where(p => p.due <= time).OrderBy(p => p.due).FirstOrDefault();

		public static void Reset() {
			objects.Clear();
			components.Clear();
			invokes.Clear();
			time = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			PlayerPrefs.DeleteAll();
			Input.keys.Clear();
			Input.keysDown.Clear();
			Input.axes.Clear();
			Input.touches.Clear();
			Input.mouseHeld = Input.mouseDown = Input.mouseUp = false;
			Application.loadedLevel = 0;
			Application.levelRequested = null;
			Application.quitRequested = false;
			AudioSource.clipsPlayed.Clear();
			Physics.gravity = new Vector3(0, -9.81f, 0);
			Physics2D.gravity = new Vector2(0, -9.81f);
			Camera.mainCamera = null;
		}

		// Calls a method by name, private ones included, with the value where it takes one.
		internal static bool Call(Component c, string name, object value) {
			var key = (c.GetType(), name);
			if (!methods.TryGetValue(key, out var m)) {
				for (var t = c.GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[key] = m;
			}
			if (m == null) return false;
			// A method that returns IEnumerator, such as a coroutine Start, is only called here,
			// so its body never runs. Unity starts such a method as a coroutine.
			m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 1 ? new[] { value } : null, null);
			return true;
		}

		internal static GameObject Clone(GameObject original, Action<GameObject> pose) {
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			var clone = Copy(original, null);
			clone.name = original.name + "(Clone)";
			pose?.Invoke(clone);
			if (clone.activeSelf) clone.Propagate(true);
			return clone;
		}
		// Copies the object with its children and its components' field values, not yet alive.
		static GameObject Copy(GameObject original, Transform parent) {
			var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
			copy.SetActiveQuietly(original.activeSelf);
			copy.transform.parent = parent;
			copy.transform.localPosition = parent == null ? original.transform.position : original.transform.localPosition;
			copy.transform.localRotation = parent == null ? original.transform.rotation : original.transform.localRotation;
			foreach (var c in original.components.Where(c => !(c is Transform))) {
				var field = (Component)c.CopyFields();
				field.gameObject = copy;
				if (field is Behaviour b) b.awoken = b.started = false;
				copy.components.Add(field);
				components.Add(field);
			}
			foreach (var child in original.transform.children.ToArray()) Copy(child.gameObject, copy.transform);
			return copy;
		}

		internal static void Destroy(GameObject g) {
			if (g.activeInHierarchy) g.Propagate(false);
			g.transform.parent = null;
			Forget(g);
		}
		static void Forget(GameObject g) {
			g.destroyed = true;
			objects.Remove(g);
			components.RemoveAll(c => c.gameObject == g);
			invokes.RemoveAll(p => p.target.gameObject == g);
			foreach (var child in g.transform.children) Forget(child.gameObject);
		}
	}
}
