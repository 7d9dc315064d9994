/*
 * Finds the four points where the camera's view frustum edges meet a horizontal plane height units
 * below the camera. The points are returned relative to parentPos, either as a trapezoid or as its
 * width and depth.
 */
using UnityEngine;

public class CheckBorders {
	public static BoundingTrapezoid Calculate (float height, Camera camera, Vector3 parentPos) {
		float newHeight = height;
		// Tilt away from straight down: a pitch of 60 degrees gives 30. camera.fov is Unity's
		// vertical field of view.
		float cameraAngle = 90.0f - camera.transform.rotation.eulerAngles.x;
		
		// Horizontal ground distances to where the top and bottom frustum edges hit the plane;
		// example height 10, fov 60, tilt 30 gives XL = 17.32 and XS = 0.
		float XL = Mathf.Tan ((camera.fov / 2 + cameraAngle) * Mathf.Deg2Rad) * newHeight;
		float XS = Mathf.Tan ((camera.fov / 2 - cameraAngle) * Mathf.Deg2Rad) * newHeight;
		
		// Slant length times cos(fov/2) gives depth along the camera's forward axis, which
		// ViewportToWorldPoint expects as z; the example gives ZL = 17.32 and ZS = 8.66.
		float ZL = Mathf.Sqrt (XL * XL + newHeight * newHeight) * Mathf.Cos (camera.fov / 2 * Mathf.Deg2Rad);
		float ZS = Mathf.Sqrt (XS * XS + newHeight * newHeight) * Mathf.Cos (camera.fov / 2 * Mathf.Deg2Rad);
		
		Vector3 A = camera.ViewportToWorldPoint (new Vector3 (0.0f, 1.0f, ZL));
		Vector3 B = camera.ViewportToWorldPoint (new Vector3 (1.0f, 1.0f, ZL));
		Vector3 C = camera.ViewportToWorldPoint (new Vector3 (0.0f, 0.0f, ZS));
		Vector3 D = camera.ViewportToWorldPoint (new Vector3 (1.0f, 0.0f, ZS));
		
		A = -parentPos + A;
		B = -parentPos + B;
		C = -parentPos + C;
		D = -parentPos + D;

		// The order A, B, D, C walks the corners around: far-left, far-right, near-right,
		// near-left.
		return new BoundingTrapezoid (A, B, D, C);
	}

	public static Vector2 CameraBoundingRectSize (float height, Camera camera, Vector3 parentPos) {
		float newHeight = height;
		float cameraAngle = 90.0f - camera.transform.rotation.eulerAngles.x;
		
		float XL = Mathf.Tan ((camera.fov / 2 + cameraAngle) * Mathf.Deg2Rad) * newHeight;
		float XS = Mathf.Tan ((camera.fov / 2 - cameraAngle) * Mathf.Deg2Rad) * newHeight;
		
		float ZL = Mathf.Sqrt (XL * XL + newHeight * newHeight) * Mathf.Cos (camera.fov / 2 * Mathf.Deg2Rad);
		float ZS = Mathf.Sqrt (XS * XS + newHeight * newHeight) * Mathf.Cos (camera.fov / 2 * Mathf.Deg2Rad);
		
		Vector3 A = camera.ViewportToWorldPoint (new Vector3 (0.0f, 1.0f, ZL));
		Vector3 B = camera.ViewportToWorldPoint (new Vector3 (1.0f, 1.0f, ZL));
		Vector3 C = camera.ViewportToWorldPoint (new Vector3 (0.0f, 0.0f, ZS));
		Vector3 D = camera.ViewportToWorldPoint (new Vector3 (1.0f, 0.0f, ZS));
		
		A = -parentPos + A;
		B = -parentPos + B;
		C = -parentPos + C;
		D = -parentPos + D;
		
		// Width is measured across the far, wider edge and depth between the far and near edges.
		return new Vector2 (Mathf.Abs (A.x - B.x), Mathf.Abs (A.z - C.z));
	}
}
