// Stands in for the game engine: vector and rotation math in its conventions (left-handed, Euler Z then X then Y).
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y) : this (x, y, 0f)
		{
		}

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 down { get { return new Vector3 (0, -1, 0); } }

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator * (float d, Vector3 a)
		{
			return a * d;
		}

		internal static Vector3 Scale (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
		}

		internal static Vector3 Reciprocal (Vector3 a)
		{
			return new Vector3 (1f / a.x, 1f / a.y, 1f / a.z);
		}

		public override string ToString ()
		{
			return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		static Quaternion Axis (double degrees, int axis)
		{
			double half = degrees * Math.PI / 360.0;
			float s = (float)Math.Sin (half);
			return new Quaternion (axis == 0 ? s : 0, axis == 1 ? s : 0, axis == 2 ? s : 0, (float)Math.Cos (half));
		}

		/// <summary>Rotates z degrees around z, then x around x, then y around y.</summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			return Axis (y, 1) * Axis (x, 0) * Axis (z, 2);
		}

		public static Quaternion Euler (Vector3 euler)
		{
			return Euler (euler.x, euler.y, euler.z);
		}

		internal static Quaternion Inverse (Quaternion q)
		{
			return new Quaternion (-q.x, -q.y, -q.z, q.w);
		}

		internal Quaternion normalized {
			get {
				float n = (float)Math.Sqrt (x * x + y * y + z * z + w * w);
				return new Quaternion (x / n, y / n, z / n, w / n);
			}
		}

		static float Degrees (double radians)
		{
			double a = radians * 180.0 / Math.PI % 360.0;
			float f = (float)(a < 0 ? a + 360.0 : a);
			return f >= 360f ? 0f : f;
		}

		/// <summary>The angles that Euler turns back into this rotation, each in [0, 360).</summary>
		public Vector3 eulerAngles {
			get {
				double m12 = 2.0 * (y * z - w * x);
				if (Math.Abs (m12) > 0.999999)
					return new Vector3 (Degrees (Math.Asin (-Math.Sign (m12))), Degrees (Math.Atan2 (-2.0 * (x * z - w * y), 1 - 2.0 * (y * y + z * z))), 0);
				return new Vector3 (Degrees (Math.Asin (-m12)),
					Degrees (Math.Atan2 (2.0 * (x * z + w * y), 1 - 2.0 * (x * x + y * y))),
					Degrees (Math.Atan2 (2.0 * (x * y + w * z), 1 - 2.0 * (x * x + z * z))));
			}
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;

		public static int Max (int a, int b)
		{
			return Math.Max (a, b);
		}

		public static float Abs (float f)
		{
			return Math.Abs (f);
		}

		public static float Round (float f)
		{
			return (float)Math.Round (f);
		}

		public static int FloorToInt (float f)
		{
			return (int)Math.Floor (f);
		}
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random ();

		/// <summary>An int from min up to, not including, max.</summary>
		public static int Range (int min, int max)
		{
			return source.Next (min, max);
		}
	}
}
