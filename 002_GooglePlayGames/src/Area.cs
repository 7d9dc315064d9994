using UnityEngine;

/// <summary>
/// Round waypoint: a position with a radius counted as inside.
/// </summary>
public class Area : AObject {

	public float radius = 1f;

	/// <summary>
	/// A random ground point inside the radius, new on every read, so trucks sent here spread out.
	/// </summary>
	public Vector3 point {
		get {
			Vector2 offset = Random.insideUnitCircle * radius;
			return position + new Vector3(offset.x, 0, offset.y);
		}
	}
}
