/*
 * Ordered areas for a truck to visit; the next point is the one after the first area that contains
 * the location.
 */
using UnityEngine;

public class TruckPath: AObject {
	
	public Area[] points;

	public Vector3 lastPoint {
		get { return points.Length > 0 ? points[points.Length - 1].position : position; }
	}
	
	public Vector3 firstPoint {
		get { return points.Length > 0 ? points[0].position : position; }
	}

	public Vector3 GetNextPoint(Vector3 location) {
		int pointIndex = 0;
		for(int i = 0; i < points.Length; ++i) {
			Area area = points[i];
			float radius = area.radius * area.radius;
			float distance = (location - area.position).sqrMagnitude;
			if (distance < radius) {
				pointIndex = i + 1;
				break;
			}
		}
		// A location in no area gets index 0 and is sent to the first point; inside the last area,
		// the location itself is returned, which marks the end.
		return pointIndex < points.Length ? points[pointIndex].point : location;
	}

	void OnDrawGizmosSelected() {
		Gizmos.color = Color.green;
		for (int i = 0; i < points.Length - 1; ++i)
			Gizmos.DrawLine(points[i].position, points[i + 1].position);
	}
}
