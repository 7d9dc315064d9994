/*
 * Moves a follow camera after other updates, in LateUpdate. It centres on the target and offsets
 * back in z. With a unit set, it also zooms out with speed and leads along the smoothed turret
 * direction. It then lets MapBorder push the view back inside the map. OnUnitSet and OnOrderMade
 * choose what to follow.
 */
using UnityEngine;

public class DynamicCamera : PlayerListener {
	public float zoomRate = 1f;
	public Interval aimRate = new Interval (1, 1.5f);
	public float smooth = 3f;
	public Camera mainCamera;
	public Transform target;

	private MapBorder mapBorder;
	private Unit unit;
	private float maxUnitSpeed;
	private Vector3 defaultPoint;
	private float ratio;

	private Vector3 smoothedTurretDirection;

	private void Start () {
		mapBorder = MapBorder.Find ();
		// Example: a pitch of 60 degrees gives ratio = sin(30) = 0.5, so a camera 20 units high
		// sits 10 units behind the target in z.
		ratio = Mathf.Sin ((90f - mainCamera.transform.rotation.eulerAngles.x) * Mathf.Deg2Rad);
		defaultPoint = position;
	}

	private void LateUpdate () {
		UpdatePosition (Time.deltaTime);
	}

	private void UpdatePosition (float deltaTime) {
		// A zero delta, such as when paused, leaves the camera where it is.
		if (target == null || deltaTime == 0) {
			return;
		}
		Vector3 newPosition = new Vector3 (target.position.x, position.y, target.position.z - position.y * ratio);

		if (unit != null) {
			float y = defaultPoint.y;

			Movement movement = unit.movement;
			Vector3 turretDirection = unit.weapon.forward;
			
			float angle = Vector2.Angle (Vector2.up, new Vector2 (turretDirection.x, turretDirection.z));
			
			// Height grows with speed: with default height 20, zoomRate 1 and half of max speed, y
			// is 30.
			y += y * zoomRate * movement.currentSpeed / movement.maxSpeed;

			smoothedTurretDirection = Utils.Vector3Lerp (smoothedTurretDirection, turretDirection, smooth * deltaTime);
			// The angle is 0 when the turret points along +z and 180 along -z, so angle/180 feeds
			// a 0..1 value into aimRate.
			newPosition += smoothedTurretDirection * aimRate.Lerp (angle / 180f);
			newPosition.y = Utils.Lerp (newPosition.y, y, smooth * deltaTime);
		} else {
			newPosition.y = defaultPoint.y;
		}
		// Assigned before the border check, because UpdateLocation casts rays from mainCamera as
		// it currently stands.
		position = newPosition;

		if (mapBorder != null && unit != null) {
			newPosition = mapBorder.UpdateLocation (newPosition, mainCamera);
		}

		position = newPosition;
	}

	public override void OnOrderMade (Order order) {
		target = order.transform;
	}

	public override void OnUnitSet (Unit unit) {
		this.unit = unit;
		target = unit == null ? null : unit.transform;
		if (unit != null) {
			// Snaps to the new unit at once, using the fixed step as the blend amount.
			UpdatePosition (Time.fixedDeltaTime);
		}
	}
}
