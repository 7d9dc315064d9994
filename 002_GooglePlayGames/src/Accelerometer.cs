/*
 * Smooths the device accelerometer reading, taken relative to a resting tilt in
 * defaultAcceleration, and exposes the result as acceleration for other components to read each
 * frame.
 */
using UnityEngine;

public class Accelerometer : MonoBehaviour {
	public Vector3 defaultAcceleration = new Vector3(-0.7f, 0f, -0.7f);
	public float filterRatio = 0.4f;

	public Vector3 acceleration {
		get;
		private set;
	}
	
	/// <summary>
	/// Seeds the value with one unfiltered reading, so the filter starts from the current tilt
	/// rather than from zero.
	/// </summary>
	void Start () {
		acceleration = defaultAcceleration - Input.acceleration;
	}
	
	void Update () {
		ApplyFilter (defaultAcceleration - Input.acceleration);
	}

	/// <summary>
	/// Moves each axis filterRatio of the way toward the new sample; with 0.4, a step change of 1
	/// reaches 0.4 after one frame and 0.64 after two.
	/// </summary>
	public void ApplyFilter (Vector3 vector) {
		acceleration = new Vector3 (
			acceleration.x * (1 - filterRatio) + vector.x * filterRatio,
			acceleration.y * (1 - filterRatio) + vector.y * filterRatio,
			acceleration.z * (1 - filterRatio) + vector.z * filterRatio
		);
	}
}
