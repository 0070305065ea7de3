// Stand-in for the Unity engine's object model: objects, components, transforms and behaviours.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public string name;

		public static T Instantiate<T> (T original) where T : Object {
			// Casts the original to GameObject, so cloning a component throws here, while Unity
			// clones the component's whole object and returns the copied component.
			Transform t = ((GameObject)(Object)original).transform;
			return Instantiate (original, t.position, t.rotation);
		}
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			return (T)(Object)Engine.Clone ((GameObject)(Object)original, position, rotation);
		}
		public static void Destroy (Object obj, float t = 0) { Engine.destroys.Add ((obj, Time.time + t)); }
		/// <summary>
		/// A component passed here throws on the cast, while Unity accepts one and keeps its whole
		/// object.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) { ((GameObject)target).kept = true; }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		internal bool activeSelf = true, kept;
		internal readonly List<Component> components = new List<Component> ();
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}
		public bool activeInHierarchy { get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) {
			activeSelf = value;
			if (value) Engine.Awake (this);
		}
		public T AddComponent<T> () where T : Component, new () {
			// No Awake runs here on the new behaviour, while Unity calls Awake at once when the
			// object is active.
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}
		public T GetComponent<T> () {
			foreach (Component c in components)
				if (c is T t) return t;
			return default (T);
		}
		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }
		/// <summary>
		/// Calls the method on every behaviour of this object, private ones included, as animation events and physics messages do.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour && !destroyed) Engine.Call (c, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		internal virtual Component Copy () { return (Component)MemberwiseClone (); }
	}

	/// <summary>
	/// Position and rotation relative to the parent; scale is always one.
	/// </summary>
	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove (this);
				// Keeps localPosition, so the object moves in the world, unlike Unity's parent
				// setter, which keeps the world position and rotation.
				parentTransform = value;
				if (value != null) value.children.Add (this);
			}
		}
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : parent.rotation.Inverse () * (value - parent.position); }
		}
		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : parent.rotation.Inverse () * value; }
		}
		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}
		public Vector3 right {
			get { return rotation * Vector3.right; }
			set { rotation = Quaternion.FromToRotation (Vector3.right, value); }
		}
		public void Translate (Vector3 translation) { position += rotation * translation; }
		public void Rotate (Vector3 eulers) { localRotation = localRotation * Quaternion.Euler (eulers); }
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;
		public bool useGUILayout { get; set; }

		internal override Component Copy () {
			MonoBehaviour copy = (MonoBehaviour)base.Copy ();
			copy.awoken = copy.started = false;
			return copy;
		}
		public void Invoke (string methodName, float time) { Engine.invokes.Add ((this, methodName, Time.time + time)); }
		public void CancelInvoke (string methodName) { Engine.invokes.RemoveAll (i => i.owner == this && i.method == methodName); }
		/// <summary>
		/// Runs the routine to its first yield now, then on later frames once each wait is over.
		/// </summary>
		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add (c);
			c.Resume ();
			return c;
		}
		public void StopCoroutine (Coroutine routine) { Engine.coroutines.Remove (routine); }
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wakeAt;

		internal void Resume () {
			if (!routine.MoveNext ()) {
				Engine.coroutines.Remove (this);
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			wakeAt = Time.time + (wait == null ? 0 : wait.seconds);
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}
