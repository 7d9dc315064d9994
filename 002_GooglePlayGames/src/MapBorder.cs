/*
 * Defines a rectangular map area, with size.x along x and size.y along z. UpdateLocation shifts a
 * proposed camera location so the camera's ground view stays inside the area. It measures the
 * camera's current screen-corner footprint and moves the location by the amount of overlap.
 */
using UnityEngine;

public class MapBorder : AObject {
	private const string TAG = "MapBorder";
	public Vector2 size;
	private float leftBorder;
	private float rightBorder;
	private float topBorder;
	private float bottomBorder;

	public static MapBorder Find () {
		GameObject gameObject = GameObject.FindWithTag (TAG);
		return gameObject != null ? gameObject.GetComponent <MapBorder> () : null;
	}

	private void Start () {
		// Borders are fixed in Start, so moving the object or changing size afterwards has no
		// effect on the clamp.
		Vector2 halfSize = size / 2;
		leftBorder = position.x - halfSize.x;
		rightBorder = position.x + halfSize.x;
		topBorder = position.z + halfSize.y;
		bottomBorder = position.z - halfSize.y;
	}

	public Vector3 UpdateLocation (Vector3 location, Camera camera) {
		Vector3 gravityCenterPosition = position;
		// Uses the camera's current pose rather than the location argument, so the caller moves
		// the camera before calling; the right-edge x is taken by mirroring the left edge about
		// location.x.
		Vector3 leftBottomPoint = GetPointOnRay (camera.ScreenPointToRay (new Vector3 (0, 0, 0)), gravityCenterPosition.y);
		Vector3 leftTopPoint = GetPointOnRay (camera.ScreenPointToRay (new Vector3 (0, camera.pixelHeight, 0)), gravityCenterPosition.y);
		Vector3 reflectedLeftBottom = leftBottomPoint;
		reflectedLeftBottom.x = location.x + (location.x - leftBottomPoint.x);

		Vector3 reflectedRightTop = leftTopPoint;
		reflectedRightTop.x = location.x + (location.x - leftTopPoint.x);

		// Vertical borders
		if (leftBorder > leftTopPoint.x) {
			// Example: leftBorder -50, location.x 0 and view left edge at -60 give location.x =
			// 10, shifting the view so its edge lands on -50.
			location.x = leftBorder + (location.x - leftTopPoint.x);
		} else if (rightBorder < reflectedRightTop.x) {
			location.x = rightBorder - (reflectedRightTop.x - location.x);
		}

		// Horizontal borders
		if (leftTopPoint.z > topBorder) {
			// The top edge beyond topBorder pulls the location back; otherwise the bottom edge
			// below bottomBorder pushes it forward. Only one of the two applies.
			location.z = topBorder - (leftTopPoint.z - location.z);
		} else if (leftBottomPoint.z < bottomBorder) {
			location.z = bottomBorder + (location.z - leftBottomPoint.z);
		}

		return location;
	}

	private Vector3 GetPointOnRay (Ray ray, float y) {
		Vector3 origin = ray.origin;
		Vector3 direction = ray.direction;
		// Solves origin + t*direction for the given y; direction.y must be nonzero.
		float x = ((y - origin.y) * direction.x / direction.y) + origin.x;
		float z = ((y - origin.y) * direction.z / direction.y) + origin.z;

		return new Vector3 (x, y, z);
	}

	private void OnDrawGizmosSelected () {
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireCube (position, new Vector3 (size.x, 2, size.y));
	}
}
