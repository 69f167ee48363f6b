// Stand-in of the Unity engine: the value types that src/ uses, with only the operators it calls.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return $"({x:0.##}, {y:0.##}, {z:0.##})"; }
	}

	public struct Quaternion
	{
		public static readonly Quaternion identity = new Quaternion { w = 1 };
		public float x, y, z, w;

		// Degrees in [0, 360), applied about z, then x, then y.
		public Vector3 eulerAngles
		{
			get
			{
				float[] m = Matrix4x4.TRS(Vector3.zero, this, new Vector3(1, 1, 1)).m;
				float ax = (float)Math.Asin(Math.Clamp(-m[6], -1, 1)), ay = (float)Math.Atan2(m[2], m[10]), az = (float)Math.Atan2(m[4], m[5]);
				return new Vector3(Mathf.Repeat(ax * Mathf.Rad2Deg, 360), Mathf.Repeat(ay * Mathf.Rad2Deg, 360), Mathf.Repeat(az * Mathf.Rad2Deg, 360));
			}
			set
			{
				double hx = value.x * Mathf.Deg2Rad / 2, hy = value.y * Mathf.Deg2Rad / 2, hz = value.z * Mathf.Deg2Rad / 2;
				double cx = Math.Cos(hx), sx = Math.Sin(hx), cy = Math.Cos(hy), sy = Math.Sin(hy), cz = Math.Cos(hz), sz = Math.Sin(hz);
				x = (float)(cz * cy * sx + cx * sy * sz);
				y = (float)(cz * cx * sy - cy * sx * sz);
				z = (float)(cx * cy * sz - sx * sy * cz);
				w = (float)(cx * cy * cz + sx * sy * sz);
			}
		}
	}

	public static class Mathf
	{
		internal const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);

		internal static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }
		public static float DeltaAngle(float current, float target) { float delta = Repeat(target - current, 360); return delta > 180 ? delta - 360 : delta; }
	}

	public struct Color
	{
		public static readonly Color white = new Color { r = 1, g = 1, b = 1, a = 1 };
		public float r, g, b, a;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public override string ToString() { return $"({x:0.#}, {y:0.#}, {width:0.#}, {height:0.#})"; }
	}

	public struct Matrix4x4
	{
		/// <summary>
		/// A Matrix4x4 made with new has no array, so reading it throws, unlike Unity, whose
		/// default matrix is all zeros.
		/// </summary>
		internal float[] m;

		public static Matrix4x4 identity { get { return Scale(new Vector3(1, 1, 1)); } }

		public static Matrix4x4 Scale(Vector3 v) { return TRS(Vector3.zero, Quaternion.identity, v); }

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			float x = q.x, y = q.y, z = q.z, w = q.w;
			return new Matrix4x4 { m = new float[] {
				(1 - 2 * (y * y + z * z)) * s.x, 2 * (x * y - z * w) * s.y, 2 * (x * z + y * w) * s.z, pos.x,
				2 * (x * y + z * w) * s.x, (1 - 2 * (x * x + z * z)) * s.y, 2 * (y * z - x * w) * s.z, pos.y,
				2 * (x * z - y * w) * s.x, 2 * (y * z + x * w) * s.y, (1 - 2 * (x * x + y * y)) * s.z, pos.z,
				0, 0, 0, 1 } };
		}

		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
		{
			float[] m = new float[16];
			for (int i = 0; i < 16; i++)
				for (int k = 0; k < 4; k++)
					m[i] += a.m[i / 4 * 4 + k] * b.m[k * 4 + i % 4];
			return new Matrix4x4 { m = m };
		}

		public Vector3 MultiplyPoint(Vector3 p)
		{
			return new Vector3(m[0] * p.x + m[1] * p.y + m[2] * p.z + m[3], m[4] * p.x + m[5] * p.y + m[6] * p.z + m[7], m[8] * p.x + m[9] * p.y + m[10] * p.z + m[11]);
		}
	}
}
