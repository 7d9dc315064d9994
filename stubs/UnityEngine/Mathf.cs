// Stand-in for Unity's engine (UnityEngine): Mathf, the float maths helpers.
using System;

namespace UnityEngine {

	/// <summary>
	/// Float maths as Unity does it. Round and RoundToInt round halves to even (Math.Round).
	/// </summary>
	public static class Mathf {

		public const float Deg2Rad = 0.0174532924f;
		public const float Rad2Deg = 57.29578f;
		public const float Infinity = float.PositiveInfinity;
		public const float NegativeInfinity = float.NegativeInfinity;

		public static float Sin(float f) {
			return (float)Math.Sin(f);
		}

		public static float Cos(float f) {
			return (float)Math.Cos(f);
		}

		public static float Tan(float f) {
			return (float)Math.Tan(f);
		}

		public static float Sqrt(float f) {
			return (float)Math.Sqrt(f);
		}

		public static float Abs(float f) {
			return Math.Abs(f);
		}

		public static int Abs(int value) {
			return Math.Abs(value);
		}

		public static int Min(int a, int b) {
			return a < b ? a : b;
		}

		public static float Clamp(float value, float min, float max) {
			if (value < min)
				return min;
			if (value > max)
				return max;
			return value;
		}

		public static int Clamp(int value, int min, int max) {
			if (value < min)
				return min;
			if (value > max)
				return max;
			return value;
		}

		public static float Clamp01(float value) {
			return Clamp(value, 0f, 1f);
		}

		public static float Round(float f) {
			return (float)Math.Round(f);
		}

		public static int RoundToInt(float f) {
			return (int)Math.Round(f);
		}

		public static int FloorToInt(float f) {
			return (int)Math.Floor(f);
		}

		public static int CeilToInt(float f) {
			return (int)Math.Ceiling(f);
		}

		/// <summary>
		/// Goes from 0 up to length and back down as t grows, repeating every 2 * length.
		/// </summary>
		public static float PingPong(float t, float length) {
			float period = length * 2f;
			t -= (float)Math.Floor(t / period) * period;
			return length - Math.Abs(t - length);
		}
	}
}
