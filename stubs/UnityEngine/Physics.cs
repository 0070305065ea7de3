// Stand-in for the Unity engine's physics as the scripts use it: 2D boxes, rays, triggers, bodies, and the 3D collisions and particles of the MA pieces.
using System;
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine {
	/// <summary>
	/// A box of size, centred on its object; a trigger reports overlaps instead of blocking.
	/// </summary>
	public class Collider2D : Component {
		public Vector2 size = new Vector2 (1, 1);
		public bool isTrigger;
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public struct RaycastHit2D {
		public Collider2D collider { get; internal set; }
		public Vector2 point { get; internal set; }
		internal float distance;
	}

	/// <summary>
	/// A solid 3D box, measured in the scene's plane, reported to OnCollisionEnter when it starts to overlap another.
	/// </summary>
	public class BoxCollider : Component {
		public Vector2 size = new Vector2 (1, 1);
	}

	public class Collision {
		public GameObject gameObject { get; internal set; }
	}

	/// <summary>
	/// Particles that live for duration seconds of scaled time from the first time they are asked.
	/// </summary>
	public class ParticleSystem : Component {
		public float duration = 1;
		float born = -1;
		public bool IsAlive () {
			if (born < 0) born = Time.time;
			return Time.time - born < duration;
		}
	}

	public static class Physics2D {
		static HashSet<(Component, Component)> touching = new HashSet<(Component, Component)> ();

		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction, float distance, int layerMask) {
			RaycastHit2D[] hits = RaycastAll (origin, direction, distance, layerMask);
			return hits.Length > 0 ? hits[0] : default (RaycastHit2D);
		}
		/// <summary>
		/// Every box on the mask's layers that the ray meets within distance, nearest first; a ray that starts inside a box meets it at its origin.
		/// </summary>
		public static RaycastHit2D[] RaycastAll (Vector2 origin, Vector2 direction, float distance, int layerMask) {
			var hits = new List<RaycastHit2D> ();
			N.Vector2 d = N.Vector2.Normalize (new N.Vector2 (direction.x, direction.y));
			foreach (Collider2D c in Engine.Active<Collider2D> ()) {
				if ((layerMask & 1 << c.gameObject.layer) == 0) continue;
				Vector3 p = c.transform.position;
				float near = 0, far = distance;
				if (Slab (origin.x, d.X, p.x, c.size.x, ref near, ref far) && Slab (origin.y, d.Y, p.y, c.size.y, ref near, ref far))
					hits.Add (new RaycastHit2D { collider = c, distance = near, point = new Vector2 (origin.x + d.X * near, origin.y + d.Y * near) });
			}
			hits.Sort ((a, b) => a.distance.CompareTo (b.distance));
			return hits.ToArray ();
		}
		static bool Slab (float origin, float direction, float center, float size, ref float near, ref float far) {
			float min = center - size / 2, max = center + size / 2;
			if (direction == 0) return origin >= min && origin <= max;
			float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
			near = Math.Max (near, Math.Min (t1, t2));
			far = Math.Min (far, Math.Max (t1, t2));
			return near <= far;
		}

		/// <summary>
		/// Moves the bodies, then tells both objects of each pair: triggers on enter, stay and exit, solid 3D boxes on enter.
		/// </summary>
		internal static void Step () {
			foreach (Rigidbody2D body in Engine.Active<Rigidbody2D> ())
				body.transform.position += (Vector3)body.velocity * Time.deltaTime;
			var now = new HashSet<(Component, Component)> ();
			List<Collider2D> boxes = Engine.Active<Collider2D> ();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++) {
					Collider2D a = boxes[i], b = boxes[j];
					if (!(a.isTrigger || b.isTrigger) || !Engine.Overlap (a.transform.position, a.size, b.transform.position, b.size)) continue;
					now.Add ((a, b));
					string message = touching.Contains ((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
					a.gameObject.SendMessage (message, b);
					b.gameObject.SendMessage (message, a);
				}
			List<BoxCollider> solids = Engine.Active<BoxCollider> ();
			for (int i = 0; i < solids.Count; i++)
				for (int j = i + 1; j < solids.Count; j++) {
					BoxCollider a = solids[i], b = solids[j];
					if (!Engine.Overlap (a.transform.position, a.size, b.transform.position, b.size)) continue;
					now.Add ((a, b));
					if (touching.Contains ((a, b))) continue;
					a.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = b.gameObject });
					b.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = a.gameObject });
				}
			foreach (var (a, b) in touching)
				if (!now.Contains ((a, b)) && a is Collider2D && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy) {
					a.gameObject.SendMessage ("OnTriggerExit2D", b);
					b.gameObject.SendMessage ("OnTriggerExit2D", a);
				}
			touching = now;
		}
	}
}
