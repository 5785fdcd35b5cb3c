// Stand-in for the Unity engine: Vector3, Quaternion, Mathf, Random and Color, with Unity's conventions
// (left-handed, y up, Euler angles in degrees applied z, then x, then y).
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		// Approximate, as in Unity: equal when closer than 1e-5.
		public static bool operator == (Vector3 a, Vector3 b) { Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object o) { return o is Vector3 v && v == this; }
		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode () ^ z.GetHashCode (); }
		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01 (t); }
		internal static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			var u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross (u, v);
			return v + q.w * t + Vector3.Cross (u, t);
		}
		internal static Quaternion Inverse (Quaternion q)
		{
			float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
			return new Quaternion (-q.x / n, -q.y / n, -q.z / n, q.w / n);
		}
		internal static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			Vector3 a = axis.normalized * (float)Math.Sin (angle * Mathf.Deg2Rad / 2);
			return new Quaternion (a.x, a.y, a.z, (float)Math.Cos (angle * Mathf.Deg2Rad / 2));
		}
		public static Quaternion Euler (float x, float y, float z)
		{
			return AngleAxis (y, Vector3.up) * AngleAxis (x, new Vector3 (1, 0, 0)) * AngleAxis (z, Vector3.forward);
		}
		public static Quaternion LookRotation (Vector3 forward)
		{
			Vector3 f = forward.normalized;
			if (f == Vector3.zero)
				return identity;
			return Euler (-(float)Math.Asin (f.y) * Mathf.Rad2Deg, (float)Math.Atan2 (f.x, f.z) * Mathf.Rad2Deg, 0);
		}
		public Vector3 eulerAngles {
			get {
				float n = (float)Math.Sqrt (x * x + y * y + z * z + w * w);
				if (n == 0)
					return Vector3.zero;
				float qx = x / n, qy = y / n, qz = z / n, qw = w / n;
				return new Vector3 (Degrees (Math.Asin (Math.Clamp (2 * (qw * qx - qy * qz), -1, 1))),
					Degrees (Math.Atan2 (2 * (qw * qy + qx * qz), 1 - 2 * (qx * qx + qy * qy))),
					Degrees (Math.Atan2 (2 * (qw * qz + qx * qy), 1 - 2 * (qx * qx + qz * qz))));
			}
		}
		static float Degrees (double radians)
		{
			// Rounds to three decimal places of a degree before wrapping into the range 0 to 360.
			// Unity's eulerAngles also stays in that range but is not rounded this way.
			double d = (Math.Round (radians * Mathf.Rad2Deg, 3) % 360 + 360) % 360;
			return (float)d;
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);
		public static float Clamp01 (float value) { return Math.Clamp (value, 0, 1); }
	}

	public static class Random
	{
		/// <summary>
		/// Built without a seed, and this stub offers no way to set one, unlike Unity's
		/// Random.InitState.
		/// </summary>
		static readonly System.Random source = new System.Random ();
		// The upper end is left out, as with Unity's whole-number Range.
		public static int Range (int min, int max) { return source.Next (min, max); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
		public static Color gray { get { return new Color (0.5f, 0.5f, 0.5f, 1); } }
		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}
}
