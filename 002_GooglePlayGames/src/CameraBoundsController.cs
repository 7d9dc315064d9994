/*
 * Keeps the camera's follow target inside the visible screen. Each frame it projects the target to
 * screen space. If the target is outside the inner border, it clamps that point to the target
 * rectangle. It then casts a ray from the clamped point onto the ground plane y = 0 and moves the
 * target there. A one-second delay at start leaves the target untouched.
 */
using UnityEngine;

public class CameraBoundsController : AObject {
	public Vector2 targetOffset = new Vector2 (20, 20);
	public Vector2 screenBorderOffset = new Vector2 (18, 18);
	private DynamicCamera dynamicCamera;

	private float waitTime = 1;
	
	private Vector3 newPosition;
	private Vector2 screen;
	private Vector2 screenPosition;
	private Plane terrainPlain;

	private void Start () {
		dynamicCamera = gameObject.GetComponent <DynamicCamera> ();
		// The inspector values are replaced by screen-relative ones; on a 1920x1080 screen
		// targetOffset becomes (160, 67.5) and screenBorderOffset (152, 60.75), so the clamp
		// rectangle lies slightly inside the trigger border.
		targetOffset = new Vector2(Screen.width/12f, Screen.height/16f);
		screenBorderOffset = targetOffset - new Vector2(Screen.width/240f, Screen.height/160f);
		screen = new Vector2 (Screen.width, Screen.height);
		terrainPlain = new Plane (Vector3.up, Vector3.zero);
	}

	private void Update () {
		Transform target = dynamicCamera.target;

		// Counts down only while non-negative, so after the first second waitTime stays just below
		// zero and the check below lets every later frame through.
		waitTime -= (waitTime >= 0 ? Time.deltaTime : 0f);
		if (target == null || waitTime > 0f) {
			return;
		}

		screenPosition = dynamicCamera.mainCamera.WorldToScreenPoint (target.position);
		newPosition = target.position;
		if (!OnScreen (screenPosition)) {
			// Example on 1920x1080: a target projected at x = 100 is left of 152, so x is clamped
			// to 160 and the target is re-placed where that screen point meets the ground.
			screenPosition = UpdateScreenPosition (screenPosition);
			float distance = 0f;
			Ray ray = dynamicCamera.mainCamera.ScreenPointToRay (screenPosition);
			// A ray parallel to or pointing away from the plane fails the raycast, and the target
			// then keeps its current position.
			if (terrainPlain.Raycast (ray, out distance))
				newPosition = ray.origin + ray.direction * distance - new Vector3 (0, 0, 5) * Time.deltaTime;
		}
		target.position = newPosition;
	}

	private bool OnScreenX (Vector3 point) {
		return point.x > targetOffset.x && point.x < screen.x - targetOffset.x;
	}

	private bool OnScreenY (Vector3 point) {
		return point.y > targetOffset.y && point.y < screen.y - targetOffset.y;
	}

	private bool OnScreen (Vector3 point) {
		return point.x > screenBorderOffset.x && point.x < screen.x - screenBorderOffset.x 
			&& point.y > screenBorderOffset.y && point.y < screen.y - screenBorderOffset.y;
	}

	private Vector3 UpdateScreenPosition (Vector3 screenPosition) {
		Vector3 newScreenPosition = screenPosition;
		newScreenPosition.x = Mathf.Clamp (newScreenPosition.x, 0 + targetOffset.x, screen.x - targetOffset.x);
		newScreenPosition.y = Mathf.Clamp (newScreenPosition.y, 0 + targetOffset.y, screen.y - targetOffset.y);
		return newScreenPosition;
	}
}
