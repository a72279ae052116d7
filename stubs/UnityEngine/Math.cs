// Stand-in for UnityEngine's math types (Unity 4): vectors, quaternions, colours, rects, matrices,
// Mathf, Random and Ray, with only the members the game calls and Unity's conventions
// (left-handed axes, Euler angles in degrees applied in the order Z, X, Y).
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }
		/// <summary>
		/// Unity formats each component with one decimal, as (1.0, 2.5); this stub shows up to two
		/// decimals and drops trailing zeros, as (1, 2.5).
		/// </summary>
		public override string ToString () { return string.Format("({0:0.##}, {1:0.##})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		/// <summary>
		/// As with Vector2, Unity gives one decimal per component, while this stub gives up to two
		/// and drops trailing zeros.
		/// </summary>
		public override string ToString () { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			Vector3 n = axis.normalized;
			double h = angle * Math.PI / 360;
			float s = (float)Math.Sin(h);
			return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(h));
		}

		// Unity turns about z first, then x, then y.
		public static Quaternion Euler (float x, float y, float z)
		{
			return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
		}

		public static Quaternion Euler (Vector3 e) { return Euler(e.x, e.y, e.z); }

		public Vector3 eulerAngles
		{
			get
			{
				// Rows of the rotation matrix R = Ry * Rx * Rz.
				double m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
				double m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z), m12 = 2 * (y * z - w * x);
				double ax, ay, az;
				if (Math.Abs(m12) < 0.99999)
				{
					ax = Math.Asin(-m12); ay = Math.Atan2(m02, m22); az = Math.Atan2(m10, m11);
				}
				else
				{
					double m00 = 1 - 2 * (y * y + z * z), m20 = 2 * (x * z - w * y);
					ax = m12 < 0 ? Math.PI / 2 : -Math.PI / 2; ay = Math.Atan2(-m20, m00); az = 0;
				}
				return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
			}
		}

		static float Degrees (double radians)
		{
			double d = radians * 180 / Math.PI % 360;
			if (d < 0) d += 360;
			return d > 359.9999 ? 0 : (float)d;
		}

		public static Quaternion LookRotation (Vector3 forward) { return LookRotation(forward, Vector3.up); }

		public static Quaternion LookRotation (Vector3 forward, Vector3 up)
		{
			Vector3 f = forward.normalized;
			if (f.magnitude < 0.5f) return identity;
			Vector3 r = Vector3.Cross(up, f).normalized;
			if (r.magnitude < 0.5f) r = Vector3.Cross(Vector3.forward, f).normalized;
			Vector3 u = Vector3.Cross(f, r);
			// The matrix with columns r, u, f, turned into a quaternion.
			double trace = r.x + u.y + f.z;
			if (trace > 0)
			{
				double s = Math.Sqrt(trace + 1) * 2;
				return new Quaternion((float)((u.z - f.y) / s), (float)((f.x - r.z) / s), (float)((r.y - u.x) / s), (float)(s / 4));
			}
			if (r.x > u.y && r.x > f.z)
			{
				double s = Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion((float)(s / 4), (float)((u.x + r.y) / s), (float)((f.x + r.z) / s), (float)((u.z - f.y) / s));
			}
			if (u.y > f.z)
			{
				double s = Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((float)((u.x + r.y) / s), (float)(s / 4), (float)((f.y + u.z) / s), (float)((f.x - r.z) / s));
			}
			double t = Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((float)((f.x + r.z) / t), (float)((f.y + u.z) / t), (float)(t / 4), (float)((r.y - u.x) / t));
		}

		public static Quaternion Inverse (Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		// Interpolates the components along the shorter way and normalizes; t is clamped to 0..1.
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp(t, 0, 1);
			float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			Quaternion q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
			float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		/// <summary>
		/// Unity prints a Rect with labelled fields and two decimals, as (x:1.00, y:2.00,
		/// width:3.00, height:4.00); this stub gives four bare numbers with at most one decimal.
		/// </summary>
		public override string ToString () { return string.Format("({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height); }
	}

	public struct Matrix4x4
	{
		// Only translation and scale are kept: the game's GUI matrices carry no rotation.
		Vector3 t, s;
		public static Matrix4x4 identity { get { return new Matrix4x4 { s = Vector3.one }; } }
		public void SetTRS (Vector3 pos, Quaternion q, Vector3 scale) { t = pos; s = scale; }
		public Vector3 MultiplyPoint3x4 (Vector3 p) { return Vector3.Scale(p, s) + t; }
	}

	public static class Mathf
	{
		// The minimum is applied, then the maximum, so Mathf.Clamp(1, 5, 2) is 2.
		public static float Clamp (float value, float min, float max)
		{
			// Unity's Mathf.Clamp tests the maximum only when the value is not below the minimum,
			// so with min above max it returns min (5 for Clamp(1, 5, 2)), where this stub returns
			// max.
			if (value < min) value = min;
			if (value > max) value = max;
			return value;
		}

		public static int Clamp (int value, int min, int max)
		{
			// When min exceeds max, the int overload differs from Unity in the same way as the
			// float one.
			if (value < min) value = min;
			if (value > max) value = max;
			return value;
		}

		public static float Abs (float f) { return Math.Abs(f); }
		public static int CeilToInt (float f) { return (int)Math.Ceiling(f); }
	}

	public static class Random
	{
		internal static System.Random source = new System.Random();
		// The upper bound is excluded.
		public static int Range (int min, int max) { return max <= min ? min : source.Next(min, max); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}
}
