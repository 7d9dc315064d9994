/*
 * Turns from the rotation held at the last Aim toward the aimed direction at rotateSpeed degrees
 * per second; after Reset it waits rotateDelay seconds, then eases its local rotation back to
 * identity.
 */
using UnityEngine;

public class SmoothWeaponAim: WeaponAimBehaviour {
	
	public float rotateSpeed = 360f;
	public float resetSpeed = 5f;
	public float aimAngle = 5f;
	public float rotateDelay = 1f;
	
	Quaternion previousRotation = Quaternion.identity;
	Quaternion currentRotation = Quaternion.identity;
	float rotateTime;
	float rotateTimer;
	float rotateDelayTimer;
	
	public override bool aim { get { return Quaternion.Angle(currentRotation, rotation) < aimAngle; } }
	
	void OnEnable() {
		currentRotation = Quaternion.identity;
	}
	
	void Update() {
		float deltaTime = Time.deltaTime;
		if (deltaTime == 0) return;
		// Identity marks the reset state, so an Aim straight along world +z is handled like a
		// reset.
		if (currentRotation != Quaternion.identity) {
			rotateTimer += deltaTime;
			rotation = Quaternion.Lerp(previousRotation, currentRotation, rotateTimer / rotateTime);
		}
		else {
			rotateDelayTimer += deltaTime;
			if (rotateDelayTimer >= rotateDelay) {
				localRotation = Quaternion.Lerp(localRotation, currentRotation, deltaTime * resetSpeed);
			}
		}
	}

	public override void Aim(Vector3 vector) {
		currentRotation = Quaternion.LookRotation(vector);
		previousRotation = rotation;
		rotateTimer = 0;
		// For example, a 90 degree turn at 360 degrees per second takes 0.25 s; Lerp clamps once
		// the timer passes that time.
		rotateTime = Quaternion.Angle(currentRotation, previousRotation) / rotateSpeed;
		rotateDelayTimer = 0;
	}
	
	public override void Reset() {
		currentRotation = Quaternion.identity;
	}
}
