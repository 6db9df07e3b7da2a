// Stand-in for the Unity engine (UnityEngine): the value types and math that the scripts use.
using System;
using N = System.Numerics;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m < 1e-5f ? zero : this * (1 / m); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		internal float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
		public override string ToString () { return FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})"); }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public void Normalize () { float m = magnitude; if (m > 1e-5f) { x /= m; y /= m; } else { x = y = 0; } }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Quaternion {
		internal N.Quaternion q;
		internal Quaternion (N.Quaternion q) { this.q = q; }
		public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

		// Unity's order: z first, then x, then y.
		public static Quaternion Euler (Vector3 e) {
			return new Quaternion(Axis(N.Vector3.UnitY, e.y) * Axis(N.Vector3.UnitX, e.x) * Axis(N.Vector3.UnitZ, e.z));
		}
		static N.Quaternion Axis (N.Vector3 axis, float degrees) { return N.Quaternion.CreateFromAxisAngle(axis, degrees * (float)Math.PI / 180); }

		// The inverse of Euler, each angle in 0..360.
		public Vector3 eulerAngles { get {
			Vector3 f = this * Vector3.forward, r = this * new Vector3(1, 0, 0), u = this * Vector3.up;
			return new Vector3(Degrees(Math.Asin(Math.Clamp(-f.y, -1, 1))), Degrees(Math.Atan2(f.x, f.z)), Degrees(Math.Atan2(r.y, u.y)));
		} }
		static float Degrees (double radians) { return (float)((radians * 180 / Math.PI + 360) % 360); }

		public static Quaternion FromToRotation (Vector3 from, Vector3 to) {
			N.Vector3 a = N.Vector3.Normalize(new N.Vector3(from.x, from.y, from.z)), b = N.Vector3.Normalize(new N.Vector3(to.x, to.y, to.z));
			N.Vector3 axis = N.Vector3.Cross(a, b);
			float w = 1 + N.Vector3.Dot(a, b);
			if (w < 1e-6f) { axis = N.Vector3.Normalize(N.Vector3.Cross(a, Math.Abs(a.X) < 0.9f ? N.Vector3.UnitX : N.Vector3.UnitY)); w = 0; }
			return new Quaternion(N.Quaternion.Normalize(new N.Quaternion(axis, w)));
		}

		public static Vector3 operator * (Quaternion r, Vector3 v) {
			N.Vector3 t = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), r.q);
			return new Vector3(t.X, t.Y, t.Z);
		}
	}

	public record struct Color (float r, float g, float b, float a) {
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public record struct Rect (float x, float y, float width, float height);

	public enum TextureFormat { RGB24 }
	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow }

	public static class Mathf {
		public const float Rad2Deg = 57.29578f;
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
		public static float Atan2 (float y, float x) { return (float)Math.Atan2(y, x); }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range (int min, int max) { return random.Next(min, max); }
	}
}
