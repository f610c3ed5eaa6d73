// Stand-in for Unity 4's vector and rotation maths (UnityEngine): only the members the project
// calls. The work is handed on to System.Numerics.
using System;
using Numerics = System.Numerics;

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

		Vector3(Numerics.Vector3 v) : this(v.X, v.Y, v.Z)
		{
		}

		internal Numerics.Vector3 N
		{
			get { return new Numerics.Vector3(x, y, z); }
		}

		public static Vector3 up
		{
			get { return new Vector3(0f, 1f, 0f); }
		}

		public static Vector3 forward
		{
			get { return new Vector3(0f, 0f, 1f); }
		}

		public float magnitude
		{
			get { return N.Length(); }
		}

		// As in Unity, a vector too short to normalize gives zero.
		public Vector3 normalized
		{
			get { return magnitude > 1e-5f ? new Vector3(Numerics.Vector3.Normalize(N)) : new Vector3(); }
		}

		public static float Dot(Vector3 a, Vector3 b)
		{
			return Numerics.Vector3.Dot(a.N, b.N);
		}

		// Unsigned, in degrees.
		public static float Angle(Vector3 from, Vector3 to)
		{
			return (float)(Math.Acos(Mathf.Clamp(Dot(from.normalized, to.normalized), -1f, 1f)) * 180.0 / Math.PI);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.N + b.N);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.N - b.N);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.N * d);
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			return new Vector3(Numerics.Vector3.Transform(point.N, rotation.q));
		}
	}

	public struct Quaternion
	{
		internal Numerics.Quaternion q;

		public static Quaternion identity
		{
			get { return new Quaternion { q = Numerics.Quaternion.Identity }; }
		}

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			return new Quaternion { q = Numerics.Quaternion.CreateFromAxisAngle(axis.normalized.N, angle * Mathf.Deg2Rad) };
		}

		// Unity turns about Z, then X, then Y: System.Numerics' roll, pitch, yaw.
		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { q = Numerics.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad) };
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180.0);

		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : (value > max ? max : value);
		}

		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Clamp(t, 0f, 1f);
		}

		public static float InverseLerp(float a, float b, float value)
		{
			return a != b ? Clamp((value - a) / (b - a), 0f, 1f) : 0f;
		}

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		// Sign(0) is 1, as in Unity.
		public static float Sign(float f)
		{
			return f >= 0f ? 1f : -1f;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		/// <summary>
		/// Only settable here; Unity 4's seed can be read as well.
		/// </summary>
		public static int seed
		{
			set { generator = new System.Random(value); }
		}

		// The max is excluded.
		public static int Range(int min, int max)
		{
			return min < max ? generator.Next(min, max) : min;
		}

		public static float Range(float min, float max)
		{
			// NextDouble stays below 1, so this never returns max itself; Unity's float Range
			// includes max.
			return min + (float)generator.NextDouble() * (max - min);
		}
	}
}
