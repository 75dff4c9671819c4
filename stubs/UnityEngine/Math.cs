// Stand-in for the Unity engine API (UnityEngine), not the engine: the value types and math,
// holding only the members the scripts in src/ and the start call.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Vector2
	{
		public float x;
		public float y;
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		// Degrees, applied around z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) => Around(0, 1, 0, y) * Around(1, 0, 0, x) * Around(0, 0, 1, z);
		public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

		static Quaternion Around(float ax, float ay, float az, float degrees)
		{
			float half = degrees * MathF.PI / 360;
			float s = MathF.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, MathF.Cos(half));
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			var q = new Quaternion(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t), Mathf.Lerp(a.w, b.w, t));
			float length = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		// v + 2w (u x v) + 2 u x (u x v), with u the vector part.
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Cross(u, v) * 2;
			return v + t * q.w + Cross(u, t);
		}

		static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public static class Mathf
	{
		public static float Sin(float f) => MathF.Sin(f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Prints as (x 1, y 2, w 3, h 4), with at most one decimal, the form GUICall shows;
		/// Unity's Rect prints as (x:1.00, y:2.00, width:3.00, height:4.00) instead.
		/// </summary>
		public override string ToString() => $"(x {x:0.#}, y {y:0.#}, w {width:0.#}, h {height:0.#})";
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public static Color red => new Color { r = 1, a = 1 };
	}
}
