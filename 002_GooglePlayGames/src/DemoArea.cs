/*
 * Shows in the editor where this camera's view corners meet the ground. It uses the same tilt and
 * depth math as CheckBorders, with this object's height as the plane distance, and draws cyan
 * spheres at the four corners.
 */
using UnityEngine;

public class DemoArea : AObject {
	public Vector3 leftUp = Vector3.zero;
	public Vector3 rightUp = Vector3.zero;
	public Vector3 leftDown = Vector3.zero;
	public Vector3 rightDown = Vector3.zero;

	private void UpdatePoint () {
		float height = position.y;
		float cameraAngle = 90.0f - rotation.eulerAngles.x;
		
		// rotation.eulerAngles.x is the pitch, so cameraAngle is the tilt from straight down;
		// camera is this object's own Camera component.
		float XL = Mathf.Tan ((camera.fov / 2 + cameraAngle) * Mathf.Deg2Rad) * height;
		float XS = Mathf.Tan ((camera.fov / 2 - cameraAngle) * Mathf.Deg2Rad) * height;
		
		float ZL = Mathf.Sqrt (XL * XL + height * height) * Mathf.Cos (camera.fov / 2 * Mathf.Deg2Rad);
		float ZS = Mathf.Sqrt (XS * XS + height * height) * Mathf.Cos (camera.fov / 2 * Mathf.Deg2Rad);
		
		leftUp = camera.ViewportToWorldPoint (new Vector3 (0.0f, 1.0f, ZL));
		rightUp = camera.ViewportToWorldPoint (new Vector3 (1.0f, 1.0f, ZL));
		leftDown = camera.ViewportToWorldPoint (new Vector3 (0.0f, 0.0f, ZS));
		rightDown = camera.ViewportToWorldPoint (new Vector3 (1.0f, 0.0f, ZS));
	}

	/// <summary>
	/// Recomputes the corners on every gizmo redraw, so the spheres follow changes to position,
	/// rotation or field of view in the editor.
	/// </summary>
	private void OnDrawGizmos () {
		UpdatePoint ();
		Gizmos.color = Color.cyan;
		Gizmos.DrawSphere (leftUp, 0.5f);
		Gizmos.DrawSphere (rightUp, 0.5f);
		Gizmos.DrawSphere (leftDown, 0.5f);
		Gizmos.DrawSphere (rightDown, 0.5f);
	}
}
