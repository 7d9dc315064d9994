using UnityEngine;

/// <summary>
/// Small math helpers. The distance tests compare squared lengths, so no square root is taken;
/// they can also be called on a Vector3, as point.IsDistanceLow(other, distance).
/// </summary>
public static class Utils {

	/// <summary>
	/// True when a and b are closer than distance.
	/// </summary>
	public static bool IsDistanceLow(this Vector3 a, Vector3 b, float distance) {
		return (a - b).sqrMagnitude < distance * distance;
	}

	/// <summary>
	/// True when a and b are farther apart than distance.
	/// </summary>
	public static bool IsDistanceHigh(this Vector3 a, Vector3 b, float distance) {
		return (a - b).sqrMagnitude > distance * distance;
	}

	/// <summary>
	/// a at 0, b at 1; t is not clamped.
	/// </summary>
	public static float Lerp(float a, float b, float t) {
		return a + (b - a) * t;
	}

	/// <summary>
	/// a at 0, b at 1; t is not clamped, so values past 1 overshoot b.
	/// </summary>
	public static Vector3 Vector3Lerp(Vector3 a, Vector3 b, float t) {
		return a + (b - a) * t;
	}

	/// <summary>
	/// Rounds to the nearest integer, halves upward.
	/// </summary>
	public static int RoundToInt(float f) {
		return Mathf.FloorToInt(f + 0.5f);
	}
}
