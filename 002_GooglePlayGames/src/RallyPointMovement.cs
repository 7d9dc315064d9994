using UnityEngine;

/// <summary>
/// Movement that chases a rally point: Move puts the point, and the unit turns toward it and
/// drives forward until it is near, then stops. The further the point is off its nose, the faster
/// it turns and the slower it drives.
/// </summary>
public class RallyPointMovement : Movement {

	/// <summary>
	/// Part of maxSpeed driven with the point beside or behind (min) and straight ahead (max).
	/// </summary>
	public Interval movementSpeed = new Interval(0.5f, 1f);
	/// <summary>
	/// Turn speed in degrees per second with the point straight ahead (min) and behind (max).
	/// </summary>
	public Interval rotateAngle = new Interval(90f, 270f);
	/// <summary>
	/// Distance at which the point counts as reached.
	/// </summary>
	public float reachRadius = 0.5f;

	RallyPoint rallyPoint;

	void Awake() {
		rallyPoint = RallyPoint.Create(goTransform, reachRadius);
	}

	void OnDestroy() {
		if (rallyPoint != null)
			rallyPoint.Destroy();
	}

	/// <summary>
	/// The point is taken at the unit's own height, so it drives on its plane.
	/// </summary>
	public override void Move(Vector3 point) {
		point.y = position.y;
		rallyPoint.position = point;
		SetState(State.Move);
	}

	public override void Stop() {
		currentSpeed = 0;
		velocity = Vector3.zero;
		SetState(State.Stop);
	}

	void FixedUpdate() {
		if (state != State.Move)
			return;
		if (rallyPoint.isNear) {
			Stop();
			return;
		}

		Vector3 direction = rallyPoint.position - position;
		direction.y = 0;
		float distance = direction.magnitude;
		float angle = Vector3.Angle(forward, direction);
		float turnSpeed = rotateAngle.Lerp(angle / 180f);
		float turn = turnSpeed * Time.deltaTime;
		// Turns by at most turn degrees this step.
		rotation = Quaternion.Lerp(rotation, Quaternion.LookRotation(direction), angle > turn ? turn / angle : 1f);

		currentSpeed = maxSpeed * movementSpeed.Lerp(Mathf.Clamp01(Mathf.Cos(angle * Mathf.Deg2Rad)));
		// A point inside the turning circle (radius speed / turn speed) is never reached, the unit
		// would circle round it; so it slows down until the circle fits.
		if (angle > 1f) {
			float radius = distance / (2f * Mathf.Sin((angle < 90f ? angle : 90f) * Mathf.Deg2Rad));
			float speed = turnSpeed * Mathf.Deg2Rad * radius;
			if (currentSpeed > speed)
				currentSpeed = speed;
		}
		velocity = forward * currentSpeed;
		position += velocity * Time.deltaTime;
	}
}
