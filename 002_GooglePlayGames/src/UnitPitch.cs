/*
 * Tilts the unit toward its vertical climb rate each physics step; for example, rising 0.1 per
 * 0.02 s step at speed 10 gives a pitch of 0.5.
 */
using UnityEngine;

public class UnitPitch: AObject {

	const int DELAY = 5;
	
	public Movement movement;
	public float smooth = 4f;

	float speed;
	Vector3 previousPosition;
	
	void Start() {
		 speed = movement.maxSpeed;
	}

	void FixedUpdate() {
		float pitch = (position - previousPosition).y / (Time.deltaTime * speed);
		localRotation = Quaternion.Lerp(localRotation, 
			Quaternion.LookRotation(Vector3.forward + (Vector3.up * pitch)),
			Time.deltaTime * smooth);
		previousPosition = position;
	}
}
