// Stand-in for Unity's engine (UnityEngine): the random number source.
using System;

namespace UnityEngine {

	/// <summary>
	/// Random numbers from one System.Random; setting seed restarts the sequence, so runs can be
	/// repeated.
	/// </summary>
	public static class Random {

		private static int seedValue = Environment.TickCount;
		private static System.Random source = new System.Random(seedValue);

		public static int seed {
			get { return seedValue; }
			set {
				seedValue = value;
				source = new System.Random(value);
			}
		}

		/// <summary>
		/// 0 to 1, both included.
		/// </summary>
		public static float value {
			get { return source.Next(0x1000001) / (float)0x1000000; }
		}

		/// <summary>
		/// min to max, both included.
		/// </summary>
		public static float Range(float min, float max) {
			return min + (max - min) * value;
		}

		/// <summary>
		/// min included, max excluded (so Range(0, n) indexes an array of n); min when they are equal.
		/// </summary>
		public static int Range(int min, int max) {
			if (min < max)
				return min + source.Next(max - min);
			if (min > max)
				return min - source.Next(min - max);
			return min;
		}

		/// <summary>
		/// A uniformly spread point inside the circle of radius 1.
		/// </summary>
		public static Vector2 insideUnitCircle {
			get {
				while (true) {
					Vector2 p = new Vector2(Range(-1f, 1f), Range(-1f, 1f));
					if (p.x * p.x + p.y * p.y <= 1f)
						return p;
				}
			}
		}

		/// <summary>
		/// A uniformly spread point inside the sphere of radius 1.
		/// </summary>
		public static Vector3 insideUnitSphere {
			get {
				while (true) {
					Vector3 p = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (p.sqrMagnitude <= 1f)
						return p;
				}
			}
		}

		/// <summary>
		/// A uniformly spread rotation.
		/// </summary>
		public static Quaternion rotation {
			get {
				// Shoemake's method: three uniform numbers give a uniform unit quaternion.
				double u1 = source.NextDouble();
				double u2 = source.NextDouble() * 2.0 * Math.PI;
				double u3 = source.NextDouble() * 2.0 * Math.PI;
				double a = Math.Sqrt(1.0 - u1);
				double b = Math.Sqrt(u1);
				return new Quaternion((float)(a * Math.Sin(u2)), (float)(a * Math.Cos(u2)), (float)(b * Math.Sin(u3)), (float)(b * Math.Cos(u3)));
			}
		}
	}
}
