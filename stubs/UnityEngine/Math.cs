// Stand-in for the Unity engine's value types (UnityEngine): vectors, rotations about z, Mathf, Random, Color, Rect, LayerMask.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static float Distance (Vector2 a, Vector2 b) => (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);
		public static Vector2 operator * (Vector2 v, float d) => new Vector2 (v.x * d, v.y * d);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0f);
		public override string ToString () => $"({x:F1}, {y:F1})";
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up => new Vector3 (0f, 1f, 0f);
		public static Vector3 forward => new Vector3 (0f, 0f, 1f);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator - (Vector3 v) => new Vector3 (-v.x, -v.y, -v.z);
		public static Vector3 operator * (Vector3 v, float d) => new Vector3 (v.x * d, v.y * d, v.z * d);
		public override string ToString () => $"({x:F1}, {y:F1}, {z:F1})";
	}

	// the scripts turn about z alone: a rotation is that angle, in degrees
	public struct Quaternion {
		float z;

		public static Quaternion identity => new Quaternion ();
		/// <summary>
		/// Only the z part of axis scales the angle, so a turn about x or y is lost. Unity turns
		/// about any axis.
		/// </summary>
		public static Quaternion AngleAxis (float angle, Vector3 axis) => new Quaternion { z = angle * axis.z };
		public Vector3 eulerAngles => new Vector3 (0f, 0f, (z % 360f + 360f) % 360f);
		public static Vector3 operator * (Quaternion rotation, Vector3 v) {
			double radians = rotation.z * Math.PI / 180.0;
			float cos = (float)Math.Cos (radians), sin = (float)Math.Sin (radians);
			return new Vector3 (v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
		}
	}

	public static class Mathf {
		public const float Infinity = float.PositiveInfinity;
		public const float Rad2Deg = (float)(180.0 / Math.PI);
		public static float Abs (float f) => Math.Abs (f);
		public static float Atan2 (float y, float x) => (float)Math.Atan2 (y, x);
	}

	public static class Random {
		static readonly System.Random generator = new System.Random ();
		// the int form leaves out its upper bound
		public static int Range (int min, int max) => generator.Next (min, max);
		public static float Range (float min, float max) => min + (float)generator.NextDouble () * (max - min);
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect {
		/// <summary>
		/// Keeps none of its arguments, whereas Unity's Rect stores position and size.
		/// </summary>
		public Rect (float x, float y, float width, float height) { }
	}

	/// <summary>
	/// Holds no value, whereas Unity's LayerMask wraps an int of layer bits.
	/// </summary>
	public struct LayerMask { }
}
