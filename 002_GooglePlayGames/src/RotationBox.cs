/*
 * Tilts this object each frame from the filtered accelerometer, limited to maxAngle degrees on
 * each axis and eased toward the target rotation.
 */
using UnityEngine;

public class RotationBox : AObject {
	private const float ANGLE = 90;

	public Accelerometer accelerometer;
	public float sensitivity = 1;
	public float smooth = 1;
	public float maxAngle = 10;

	private Quaternion originalRotation;
	private float ratio;

	void Start () {
		// maxAngle 10 gives ratio 0.111; clamped input times 90 then gives at most ±10 degrees.
		ratio = 1f/ANGLE * maxAngle;
	}
	
	void LateUpdate () {
		Vector3 acceleration = accelerometer.acceleration * sensitivity;
		float vertical = Mathf.Clamp (-acceleration.y, -ratio, ratio);
		float horizontal = Mathf.Clamp (-acceleration.x, -ratio, ratio);

		// Horizontal input drives rotation about x and vertical input about z; the Lerp moves
		// deltaTime*smooth of the way each frame.
		originalRotation = Quaternion.Euler (new Vector3 (ANGLE * horizontal, 0, ANGLE * vertical));
		rotation = Quaternion.Lerp (rotation, originalRotation, Time.deltaTime * smooth);
	}
}
