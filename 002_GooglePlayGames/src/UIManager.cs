using UnityEngine;

/// <summary>
/// The root of the UI, on the object tagged "UIManager": the top layer, which turns each frame's
/// touches into UITouches through the UI camera and hands them to the listeners below it. Without
/// touches the mouse (left button) acts as finger 0. While enableInput is off (an ad is up) no input
/// goes to the UI.
/// </summary>
public class UIManager : UILayer {

	public static bool enableInput = true;

	/// <summary>
	/// Orthographic, looking along +z at the UI, so a ray's origin is the touched point in the UI
	/// plane.
	/// </summary>
	public Camera uiCamera;

	bool mouseDown = false;
	Vector3 lastMousePosition;

	void Update () {
		if (!enableInput) {
			return;
		}

		if (Input.touchCount > 0) {
			for (int i = 0; i < Input.touchCount; i++) {
				Touch touch = Input.GetTouch(i);
				SetEvent(new UITouch(uiCamera.ScreenPointToRay(touch.position), touch));
			}
		} else {
			UpdateMouse();
		}
	}

	void UpdateMouse () {
		bool down = Input.GetMouseButton(0);
		Vector3 mousePosition = Input.mousePosition;

		if (down || mouseDown) {
			TouchPhase phase;
			if (!mouseDown) {
				phase = TouchPhase.Began;
			} else if (!down) {
				phase = TouchPhase.Ended;
			} else if (mousePosition != lastMousePosition) {
				phase = TouchPhase.Moved;
			} else {
				phase = TouchPhase.Stationary;
			}

			Vector2 delta = mouseDown ? (Vector2)(mousePosition - lastMousePosition) : Vector2.zero;
			SetEvent(new UITouch(0, uiCamera.ScreenPointToRay(mousePosition), phase, mousePosition, delta));
		}

		mouseDown = down;
		lastMousePosition = mousePosition;
	}
}
