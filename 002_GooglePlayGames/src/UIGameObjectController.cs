using UnityEngine;
using System;

/// <summary>
/// A touch area over the game world. Touches on it are cast into the scene through the main camera
/// and reported with the object hit and the world point: a touch that lifts without moving is a tap
/// (a second tap soon after is a double tap instead), and a finger moving over objects reports
/// moves. Touches that hit nothing report nothing.
/// </summary>
public class UIGameObjectController : UIElement, UIEventListener {

	public Vector2 size;

	/// <summary>
	/// Screen pixels a finger may travel and still make a tap.
	/// </summary>
	public float tapDistance = 10.0f;

	/// <summary>
	/// Longest real-time gap, in seconds, between the two taps of a double tap.
	/// </summary>
	public float doubleTapTime = 0.3f;

	public event Action<GameObject, Vector3> onGameObjectTap;
	public event Action<GameObject, Vector3> onGameObjectDoubleTap;
	public event Action<GameObject, Vector3> onGameObjectMove;

	Vector2 touchBegining;
	bool isMoving = false;
	float lastTapTime = Mathf.NegativeInfinity;

	Rect bound {
		get {
			Vector3 pos = position;
			return new Rect(pos.x - size.x / 2.0f, pos.y - size.y / 2.0f, size.x, size.y);
		}
	}

	#region UIEventListener implementation

	public int order {
		get {
			return depth;
		}
	}

	public bool Contains (Ray ray) {
		return show && bound.Contains(ray.origin);
	}

	/// <summary>
	/// Always returns true, so the finger stays here until it lifts.
	/// </summary>
	public bool SetEvent (UITouch touch) {
		switch (touch.phase) {
			case TouchPhase.Began:
				touchBegining = touch.screenPosition;
				isMoving = false;
				break;

			case TouchPhase.Moved:
				if (!isMoving) {
					isMoving = Vector2.Distance(touch.screenPosition, touchBegining) > tapDistance;
				}
				if (isMoving) {
					Raise(onGameObjectMove, touch.screenPosition);
				}
				break;

			case TouchPhase.Ended:
				if (!isMoving) {
					float time = Time.realtimeSinceStartup;
					if (time - lastTapTime <= doubleTapTime) {
						// A third tap starts a new pair.
						lastTapTime = Mathf.NegativeInfinity;
						Raise(onGameObjectDoubleTap, touch.screenPosition);
					} else {
						lastTapTime = time;
						Raise(onGameObjectTap, touch.screenPosition);
					}
				}
				break;
		}

		return true;
	}

	#endregion

	void Raise (Action<GameObject, Vector3> handler, Vector2 screenPosition) {
		if (handler == null) {
			return;
		}

		Ray ray = Camera.mainCamera.ScreenPointToRay(screenPosition);
		RaycastHit hit;
		if (Physics.Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity)) {
			handler(hit.collider.gameObject, hit.point);
		}
	}
}
