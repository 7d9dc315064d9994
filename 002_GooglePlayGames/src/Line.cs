/*
 * Segment between two points with an optional normal, used to measure offsets from a point to the
 * segment and to test which side of it the point is on.
 */
using UnityEngine;

public class Line {
	private Vector3 v1, v2;
	private Vector3 normal;
	public Line(Vector3 p1, Vector3 p2, Vector3 norm) {
		v1 = p1;
		v2 = p2;
		normal = norm;
	}
	
	public Line(Vector3 p1, Vector3 p2) {
		v1 = p1;
		v2 = p2;
		normal = Vector3.zero;
	}
	
	 public void DrawGizmo() { // For editor purposes
	 	Gizmos.DrawLine(v1, v2);
	}
	
	// Returns the distance between the endpoints A and B
	public float GetLength() {
    	return Vector3.Distance(v1, v2);
  	}

  	/// <summary>
  	/// Returns only a z offset to v2 when the segment has no x extent, only an x offset when it has
  	/// no z extent, and zero otherwise; for v1=(0,0,0), v2=(0,0,10) and point=(3,0,4) the result is
  	/// (0,0,6).
  	/// </summary>
  	public Vector3 ShiftToLine(Vector3 point) {
		Vector3 result = Vector3.zero;
		Vector3 dir = v2 - v1;
		
		if (dir.x == 0.0f) {
			result = new Vector3(0f, 0f, v2.z - point.z);
		} else if (dir.z == 0.0f) {
			result = new Vector3(v2.x - point.x, 0f, 0f);
		}
		return result;
  	}
  	
  	public Vector3 OnTheOtherSideOfLine(Vector3 point) {
		Vector3 v = ShiftToLine(point);
		
		// Exact vector equality: with normal (0,0,1), an offset of (0,0,6) is returned, while
		// (0,0,-2) normalizes to (0,0,-1) and yields zero.
		if (Vector3.Equals(v.normalized, normal.normalized)) {
			return v;
		}
		
		return Vector3.zero;
  	}
}
