using UnityEngine;

/// <summary>
/// A rectangle of size centred on the object, on whose edge off-screen target marks sit.
/// </summary>
public class UIBorder : UIElement {

	public Vector2 size;

	/// <summary>
	/// Where a ray from a point inside the rectangle leaves it, all in local units. With size
	/// (200,100), a ray from the centre towards (1,1) meets the border at (50,50).
	/// </summary>
	public Vector3 GetPointOnBorder (Ray ray) {
		Vector3 origin = ray.origin;
		Vector3 direction = ray.direction;
		float halfWidth = size.x / 2.0f;
		float halfHeight = size.y / 2.0f;

		// Distance along the ray to the vertical and to the horizontal edge it heads for; a ray
		// parallel to an edge never meets it.
		float toSide = direction.x != 0 ? ((direction.x > 0 ? halfWidth : -halfWidth) - origin.x) / direction.x : Mathf.Infinity;
		float toTop = direction.y != 0 ? ((direction.y > 0 ? halfHeight : -halfHeight) - origin.y) / direction.y : Mathf.Infinity;

		return origin + direction * (toSide < toTop ? toSide : toTop);
	}
}
