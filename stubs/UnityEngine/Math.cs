// Stand-in for the Unity engine: its vectors, rotations and random numbers.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>
		/// The point t of the way from a to b, with t held to 0..1.
		/// </summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	/// <summary>
	/// Nothing is rotated here: identity is the one rotation the scripts use.
	/// </summary>
	public struct Quaternion {
		public static Quaternion identity => new Quaternion();
	}

	public static class Random {
		static readonly System.Random source = new System.Random();

		/// <summary>
		/// A whole number from min to max, max excluded.
		/// </summary>
		public static int Range(int min, int max) => source.Next(min, max);
	}
}
