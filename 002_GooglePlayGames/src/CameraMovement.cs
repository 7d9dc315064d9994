/*
 * Pans the object over the XZ plane by mouse or touch drag. Screen x maps to world x and screen y
 * maps to world z, and the movement is inverted so the view follows the drag.
 */
using UnityEngine;

public class CameraMovement : AObject {
	public float editorSensetivity = 1f;
	public float deviceSensetivity = 0.01f;

	float sensetivity;
	Vector3 previousPosition;

	void Start () {
		// Only the macOS editor uses editorSensetivity; every other platform, including other
		// editors, gets deviceSensetivity.
		sensetivity = Application.platform == RuntimePlatform.OSXEditor ? editorSensetivity : deviceSensetivity;
	}
	
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			previousPosition = Input.mousePosition;
		}

		if (Input.GetMouseButton (0)) {
			Vector3 currentPosition = Input.mousePosition;
			Vector3 delta = currentPosition - previousPosition;
			previousPosition = currentPosition;
			// With device sensitivity 0.01, a 100-pixel drag to the right moves the object 1 unit
			// toward negative x.
			position -= new Vector3 (delta.x, 0, delta.y) * sensetivity;
		}
	}
}
