using UnityEngine;

/// <summary>
/// Rotates texture coordinates.
/// </summary>
public static class UVRotate {

	/// <summary>
	/// Rotates uv[start] to uv[end] (both included) around center by angle degrees, in place, and
	/// returns the same array.
	/// </summary>
	public static Vector2[] RotateUVArowndQuat(Vector2 center, Vector2[] uv, float angle, int start, int end) {
		float rad = angle * Mathf.Deg2Rad;
		float cos = Mathf.Cos(rad);
		float sin = Mathf.Sin(rad);

		for (int i = start; i <= end; i++) {
			Vector2 d = uv[i] - center;
			uv[i] = new Vector2(center.x + d.x * cos - d.y * sin, center.y + d.x * sin + d.y * cos);
		}
		return uv;
	}
}
