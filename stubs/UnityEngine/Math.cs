// Stand-in for the Unity engine's math types: vectors, rotations, Mathf and Random, as the scripts call them.
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		/// <summary>
		/// Compares exactly, unlike Unity, whose == counts vectors within a tiny distance of each
		/// other as equal.
		/// </summary>
		public static bool operator == (Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
		public static bool operator != (Vector2 a, Vector2 b) { return !(a == b); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public override bool Equals (object o) { return o is Vector2 && this == (Vector2)o; }
		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode (); }
		public override string ToString () { return string.Format ("({0:0.00}, {1:0.00})", x, y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3 (float x, float y) : this (x, y, 0) { }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 down { get { return new Vector3 (0, -1, 0); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static float Distance (Vector3 a, Vector3 b) { return ((N.Vector3)(a - b)).Length (); }
		public static implicit operator N.Vector3 (Vector3 v) { return new N.Vector3 (v.x, v.y, v.z); }
		public static implicit operator Vector3 (N.Vector3 v) { return new Vector3 (v.X, v.Y, v.Z); }
		public override string ToString () { return string.Format ("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	/// <summary>
	/// Euler angles apply z, then x, then y, as Unity's do; System.Numerics does the arithmetic.
	/// </summary>
	public struct Quaternion {
		internal N.Quaternion q;
		public static Quaternion identity { get { return new Quaternion { q = N.Quaternion.Identity }; } }
		public static Quaternion Euler (Vector3 e) {
			const float r = System.MathF.PI / 180;
			return new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll (e.y * r, e.x * r, e.z * r) };
		}
		public Vector3 eulerAngles { get {
			float x = Deg (System.MathF.Asin (System.Math.Clamp (2 * (q.W * q.X - q.Y * q.Z), -1, 1)));
			float y = Deg (System.MathF.Atan2 (2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y)));
			float z = Deg (System.MathF.Atan2 (2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z)));
			return new Vector3 (x, y, z);
		} }
		static float Deg (float rad) {
			// Rounds to four decimal places, which Unity's eulerAngles does not.
			float d = (float)System.Math.Round (rad * 180 / System.MathF.PI, 4);
			return d < 0 ? d + 360 : d;
		}
		/// <summary>
		/// Opposite directions turn about z, the axis a 2D scene looks along.
		/// </summary>
		internal static Quaternion FromToRotation (Vector3 from, Vector3 to) {
			N.Vector3 a = N.Vector3.Normalize (from), b = N.Vector3.Normalize (to);
			float dot = N.Vector3.Dot (a, b);
			if (dot < -0.9999f) return new Quaternion { q = N.Quaternion.CreateFromAxisAngle (N.Vector3.UnitZ, System.MathF.PI) };
			N.Vector3 c = N.Vector3.Cross (a, b);
			return new Quaternion { q = N.Quaternion.Normalize (new N.Quaternion (c, 1 + dot)) };
		}
		internal Quaternion Inverse () { return new Quaternion { q = N.Quaternion.Inverse (q) }; }
		public static Quaternion operator * (Quaternion a, Quaternion b) { return new Quaternion { q = a.q * b.q }; }
		public static Vector3 operator * (Quaternion a, Vector3 v) { return N.Vector3.Transform (v, a.q); }
	}

	public static class Mathf {
		public static float Abs (float f) { return System.Math.Abs (f); }
		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }
	}

	public static class Random {
		internal static System.Random rng = new System.Random ();
		/// <summary>
		/// Seeds System.Random, so a seed gives other numbers than the same seed does in Unity.
		/// </summary>
		public static void InitState (int seed) { rng = new System.Random (seed); }
		/// <summary>
		/// Excludes max; with min above max the range runs down from min, and equal ends give min.
		/// </summary>
		public static int Range (int min, int max) {
			if (min < max) return min + rng.Next (max - min);
			if (min > max) return min - rng.Next (min - max);
			return min;
		}
		/// <summary>
		/// Never gives max, as NextSingle stays below one, unlike Unity's float Range, which can
		/// return max itself.
		/// </summary>
		public static float Range (float min, float max) { return min + (max - min) * rng.NextSingle (); }
	}
}
