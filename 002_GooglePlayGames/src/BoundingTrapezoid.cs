/*
 * Describes a four-cornered region on the ground plane by its corners and finds points on its
 * edges relative to a given point. The z range between the left corners is the valid band. Each
 * query returns Vector3.zero when the point fails its test, and every result has y of 0. Lerp and
 * the + operator build new trapezoids rather than changing an existing one.
 */
using UnityEngine;

public class BoundingTrapezoid {
	Vector3 topLeft;
	Vector3 topRight;
	Vector3 botLeft;
	Vector3 botRight;
	Line hLine;
	
	/// <summary>
	/// Arguments run top-left, top-right, bottom-right, bottom-left, which differs from the field
	/// order; Lerp and + pass them in that order.
	/// </summary>
	public BoundingTrapezoid(Vector3 topLeft, Vector3 topRight, Vector3 botRight, Vector3 botLeft) {
		this.topLeft = topLeft;
		this.topRight = topRight;
		this.botLeft = botLeft;
		this.botRight = botRight;
	}
	
	public Vector3 LeftBorderPoint(Vector3 point) {
		Vector3 ans = Vector3.zero;
		if (point.z < topLeft.z && point.z > botLeft.z) {
			// The fraction (top z - point z) / (top z - bottom z) goes from 0 at the top edge to 1
			// at the bottom. With top z 10, bottom z 0 and point z 5 it is 0.5.
			ans = new Vector3(Utils.Lerp(topLeft.x, botLeft.x, (topLeft.z - point.z)/(topLeft.z - botLeft.z)), 0, point.z);
		}
		return ans;
	}
	
	public Vector3 RightBorderPoint(Vector3 point) {
		Vector3 ans = Vector3.zero;
		// The band test uses the left corners' z, even for the right edge.
		if (point.z < topLeft.z && point.z > botLeft.z) {
			ans = new Vector3(Utils.Lerp(topRight.x, botRight.x, (topRight.z - point.z)/(topRight.z - botRight.z)), 0, point.z);
		}
		return ans;
	}
	
	public Vector3 TopBorderPoint(Vector3 point) {
		Vector3 ans = Vector3.zero;
		// Outside the z band, both border points are Vector3.zero, so the tests become point.x > 0
		// and point.x < 0. No x meets both, so zero is returned.
		if (point.x > LeftBorderPoint(point).x) {
			if (point.x < RightBorderPoint(point).x) {
				ans = new Vector3(point.x, 0, topLeft.z);
			}
		}
		return ans;
	}
	
	public Vector3 BotBorderPoint(Vector3 point) {
		Vector3 ans = Vector3.zero;
		if (point.x > LeftBorderPoint(point).x) {
			if (point.x < RightBorderPoint(point).x) {
				// Clamps x to the bottom edge: a point left of botLeft gives that corner, and one
				// right of botRight gives that corner. An x exactly at a corner matches no branch.
				if (point.x > botLeft.x && point.x < botRight.x) {
					ans = new Vector3(point.x, 0, botLeft.z);
				} else if (point.x < botLeft.x) {
					ans = new Vector3(botLeft.x, 0, botLeft.z);
				} else if (point.x > botRight.x) {
					ans = new Vector3(botRight.x, 0, botRight.z);
				}
			}
		}
		return ans;
	}
	
	public void DrawGizmo(Color color) {
		Gizmos.color = color;
		Gizmos.DrawLine(topLeft, topRight);
		Gizmos.DrawLine(topLeft, botLeft);
		Gizmos.DrawLine(botRight, topRight);
		Gizmos.DrawLine(botRight, botLeft);
	}
	
	public static BoundingTrapezoid Lerp(BoundingTrapezoid a, BoundingTrapezoid b, float t) {
		return new BoundingTrapezoid(Utils.Vector3Lerp(a.topLeft, b.topLeft,t),
			Utils.Vector3Lerp(a.topRight, b.topRight, t),
			Utils.Vector3Lerp(a.botRight, b.botRight, t),
			Utils.Vector3Lerp(a.botLeft, b.botLeft, t));
	}
	public static BoundingTrapezoid operator + (BoundingTrapezoid t, Vector3 v) {
		return new BoundingTrapezoid(t.topLeft + v, t.topRight + v, t.botRight + v, t.botLeft + v);
	}
}
