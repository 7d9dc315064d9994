using UnityEngine;

/// <summary>
/// Quadratic Bezier arc from start to end, pulled toward control: Interp(0) is start and Interp(1)
/// is end. It is the three-point case of Curve3D.
/// </summary>
public class QuadBez: Curve3D {

	public QuadBez(Vector3 start, Vector3 control, Vector3 end): base(new Vector3[] { start, control, end }) {
	}
}
