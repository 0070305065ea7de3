// Stand-in for the Unity engine's player loop, scenes, time, input, camera and logging, as the scripts use them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// The frame loop: the start registers the scenes, loads one and runs frames at 60 a second.
	/// </summary>
	public static class Engine {
		public static readonly List<(string name, Action build)> scenes = new List<(string, Action)> ();
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)> ();
		internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		/// <summary>
		/// Answers of outside code, run at the start of the next frame.
		/// </summary>
		internal static readonly List<Action> later = new List<Action> ();
		internal static event Action frame;
		internal static HashSet<KeyCode> down = new HashSet<KeyCode> (), up = new HashSet<KeyCode> ();
		static HashSet<KeyCode> nextDown = new HashSet<KeyCode> (), nextUp = new HashSet<KeyCode> ();
		static int? nextScene;
		static bool loading;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		public static List<GameObject> ActiveObjects { get { return objects.Where (o => o.activeInHierarchy).ToList (); } }
		public static void Hold (KeyCode key) { nextDown.Add (key); }
		public static void Release (KeyCode key) { nextUp.Add (key); }
		public static void Run (float seconds) {
			for (int i = 0; i < Math.Round (seconds * 60); i++) Step ();
		}

		/// <summary>
		/// Drops every object, timer and the time itself, so that the next load starts as a new run.
		/// </summary>
		public static void Reset () {
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear (); destroys.Clear (); invokes.Clear (); coroutines.Clear (); later.Clear ();
			nextScene = null; quit = false;
			Time.time = 0; Time.timeScale = 1;
		}

		public static void Step () {
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			Action[] answers = later.ToArray ();
			later.Clear ();
			foreach (Action answer in answers) answer ();
			if (nextScene != null) Load ();
			down = nextDown; up = nextUp;
			nextDown = new HashSet<KeyCode> (); nextUp = new HashSet<KeyCode> ();
			foreach (MonoBehaviour b in Active<MonoBehaviour> ())
				if (!b.started && b.gameObject.activeInHierarchy) { b.started = true; Call (b, "Start"); }
			foreach (MonoBehaviour b in Active<MonoBehaviour> ())
				if (b.started && b.gameObject.activeInHierarchy) Call (b, "Update");
			foreach (var i in invokes.Where (i => i.at <= Time.time).OrderBy (i => i.at).ToList ())
				if (invokes.Remove (i) && !i.owner.destroyed) Call (i.owner, i.method);
			foreach (Coroutine c in coroutines.ToArray ()) {
				if (!c.owner.gameObject.activeInHierarchy) coroutines.Remove (c);
				else if (coroutines.Contains (c) && c.wakeAt <= Time.time) c.Resume ();
			}
			if (frame != null) frame ();
			foreach (Animator a in Active<Animator> ()) a.Advance ();
			Physics2D.Step ();
			Camera cam = Camera.main;
			if (cam != null) foreach (Renderer r in Active<Renderer> ()) r.Check (cam);
			foreach (var d in destroys.Where (d => d.at <= Time.time).ToList ()) {
				destroys.Remove (d);
				Kill ((GameObject)d.obj);
			}
		}

		internal static void LoadScene (int index, string name) {
			if (index < 0 || index >= scenes.Count) Debug.Log ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			else nextScene = index;
		}
		static void Load () {
			int index = nextScene.Value;
			nextScene = null;
			foreach (GameObject go in objects.ToArray ()) if (!Kept (go)) Kill (go);
			Application.loadedLevel = index;
			loading = true;
			scenes[index].build ();
			loading = false;
			Console.WriteLine ("scene loaded: " + scenes[index].name);
			foreach (GameObject go in objects.ToArray ()) Awake (go);
		}
		static bool Kept (GameObject go) { return go.transform.parent == null ? go.kept : Kept (go.transform.parent.gameObject); }
		static void Kill (GameObject go) {
			go.destroyed = true;
			objects.Remove (go);
			foreach (Transform child in go.transform.children) Kill (child.gameObject);
		}

		/// <summary>
		/// Wakes every behaviour under go that is active and not yet awake; a scene wakes once it is built.
		/// </summary>
		internal static void Awake (GameObject go) {
			if (loading || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray ()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.awoken) { b.awoken = true; Call (b, "Awake"); }
			}
			foreach (Transform child in go.transform.children.ToArray ()) Awake (child.gameObject);
		}

		/// <summary>
		/// Copies go with its children, points the copy's references inside go at the copy, names it "X(Clone)" and wakes it.
		/// </summary>
		internal static GameObject Clone (GameObject go, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object> ();
			GameObject copy = Copy (go, map);
			copy.name = go.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in map.Values.OfType<Component> ())
				for (Type t = c.GetType (); t != typeof (Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object v = f.GetValue (c);
						if (v is Object r && map.ContainsKey (r)) f.SetValue (c, map[r]);
						else if (v is Object[] a) {
							Array mapped = Array.CreateInstance (f.FieldType.GetElementType (), a.Length);
							for (int i = 0; i < a.Length; i++) mapped.SetValue (a[i] != null && map.ContainsKey (a[i]) ? map[a[i]] : a[i], i);
							f.SetValue (c, mapped);
						}
					}
			Awake (copy);
			return copy;
		}
		static GameObject Copy (GameObject go, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject (go.name) { tag = go.tag, layer = go.layer, activeSelf = go.activeSelf };
			map[go] = copy;
			map[go.transform] = copy.transform;
			copy.transform.localPosition = go.transform.localPosition;
			copy.transform.localRotation = go.transform.localRotation;
			foreach (Component c in go.components) {
				if (c is Transform) continue;
				Component k = c.Copy ();
				k.gameObject = copy;
				copy.components.Add (k);
				map[c] = k;
			}
			foreach (Transform child in go.transform.children) Copy (child.gameObject, map).transform.parent = copy.transform;
			return copy;
		}
		internal static List<T> Active<T> () {
			var found = new List<T> ();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T t) found.Add (t);
			return found;
		}
		/// <summary>
		/// Calls a script's message by name, as Unity does; an exception is logged and the frame goes on.
		/// </summary>
		internal static void Call (Component c, string name, object arg = null) {
			Type t = c.GetType ();
			if (!methods.TryGetValue ((t, name), out MethodInfo m))
				methods[(t, name)] = m = t.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try {
				m.Invoke (c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new[] { arg }, null);
			} catch (Exception e) {
				Console.WriteLine (e);
			}
		}
		/// <summary>
		/// Whether two boxes, each centred on a position, overlap in the scene's plane.
		/// </summary>
		internal static bool Overlap (Vector3 a, Vector2 sizeA, Vector3 b, Vector2 sizeB) {
			return Math.Abs (a.x - b.x) * 2 < sizeA.x + sizeB.x && Math.Abs (a.y - b.y) * 2 < sizeA.y + sizeB.y;
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float timeScale { get; set; } = 1;
	}

	public enum KeyCode { Space, Z, Escape, LeftArrow, RightArrow, UpArrow, DownArrow }

	public static class Input {
		public static bool GetKeyDown (KeyCode key) { return Engine.down.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return Engine.up.Contains (key); }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel (string name) { Engine.LoadScene (Engine.scenes.FindIndex (s => s.name == name), name); }
		public static void LoadLevel (int index) { Engine.LoadScene (index, index.ToString ()); }
		public static void Quit () {
			Console.WriteLine ("quit");
			Engine.quit = true;
		}
		public static void OpenURL (string url) { Console.WriteLine ("open url: " + url); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	/// <summary>
	/// An orthographic view, orthographicSize high above and below its position and aspect times that to each side.
	/// </summary>
	public class Camera : Component {
		public float orthographicSize = 5, aspect = 16f / 9;
		public static Camera main { get { return Engine.Active<Camera> ().FirstOrDefault (c => c.gameObject.tag == "MainCamera"); } }
	}

	/// <summary>
	/// What an object draws, size units across; it is told when it leaves the main camera's view.
	/// </summary>
	public class Renderer : Component {
		public Vector2 size = new Vector2 (1, 1);
		bool? visible;
		internal void Check (Camera cam) {
			Vector2 view = new Vector2 (cam.orthographicSize * cam.aspect * 2, cam.orthographicSize * 2);
			bool now = Engine.Overlap (transform.position, size, cam.transform.position, view);
			if (visible == true && !now) gameObject.SendMessage ("OnBecameInvisible");
			visible = now;
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene (int sceneBuildIndex) { Application.LoadLevel (sceneBuildIndex); }
	}
}
