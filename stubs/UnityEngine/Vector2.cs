// Stand-in for Unity's engine (UnityEngine): the 2D vector struct with Unity's maths.
using System;

namespace UnityEngine {

	/// <summary>
	/// A 2D point or direction (screen positions, UV offsets). Converts to and from Vector3 implicitly,
	/// dropping or zeroing z.
	/// </summary>
	public struct Vector2 {

		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
		public static Vector2 up { get { return new Vector2(0f, 1f); } }
		public static Vector2 right { get { return new Vector2(1f, 0f); } }

		public float magnitude {
			get { return (float)Math.Sqrt(x * x + y * y); }
		}

		public static float Distance(Vector2 a, Vector2 b) {
			return (a - b).magnitude;
		}

		/// <summary>
		/// Unsigned angle in degrees, 0 to 180.
		/// </summary>
		public static float Angle(Vector2 from, Vector2 to) {
			Vector2 a = Normalized(from);
			Vector2 b = Normalized(to);
			return (float)Math.Acos(Mathf.Clamp(a.x * b.x + a.y * b.y, -1f, 1f)) * Mathf.Rad2Deg;
		}

		private static Vector2 Normalized(Vector2 v) {
			float length = v.magnitude;
			return length > 1E-05f ? v / length : zero;
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) {
			return new Vector2(a.x + b.x, a.y + b.y);
		}

		public static Vector2 operator -(Vector2 a, Vector2 b) {
			return new Vector2(a.x - b.x, a.y - b.y);
		}

		public static Vector2 operator *(Vector2 a, float d) {
			return new Vector2(a.x * d, a.y * d);
		}

		public static Vector2 operator /(Vector2 a, float d) {
			return new Vector2(a.x / d, a.y / d);
		}

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y, 0f);
		}
	}
}
