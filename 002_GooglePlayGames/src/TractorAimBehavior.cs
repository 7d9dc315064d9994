/*
 * Turns horizontally toward each Aim direction while its animation clip plays and stops the clip
 * once within aimAngle; Reset freezes the rotation where it is and stops the clip.
 */
using UnityEngine;

public class TractorAimBehavior : WeaponAimBehaviour {

	public float rotateSpeed = 360f;
	public float resetSpeed = 5f;
	public float aimAngle = 5f;
	public UnitAnimationClip animationClip;

	Quaternion previousRotation = Quaternion.identity;
	Quaternion currentRotation = Quaternion.identity;
	float rotateTime;
	float rotateTimer;
	bool enableRotation;
	Vector3 aimShift = Vector3.zero;

	public override bool aim { get { return Quaternion.Angle(currentRotation, rotation) < aimAngle; } }

	void OnEnable() {
		Reset();
	}

	void Update() {
		if (enableRotation) {
			float deltaTime = Time.deltaTime;
			// While time is paused, nothing changes.
			if (deltaTime == 0) return;
			// An Aim straight along +z gives identity and leaves the rotation untouched.
			if (currentRotation != Quaternion.identity) {
				rotateTimer += deltaTime;
				rotation = Quaternion.Lerp(previousRotation, currentRotation, rotateTimer / rotateTime);
			}
			// Checked every frame, so the clip stops as soon as the angle falls below aimAngle.
			if (aim) {
				aimShift = Vector3.zero;
				if (animationClip)
					animationClip.Stop();
			}
		}
	}

	public override void Aim(Vector3 vector) {
		// Dropping y keeps the turn in the horizontal plane.
		vector.y = 0;
		currentRotation = Quaternion.LookRotation(vector);
		previousRotation = rotation;
		rotateTimer = 0;
		rotateTime = Quaternion.Angle(currentRotation, previousRotation) / rotateSpeed;
		// aimShift is chosen once, near the current position, and is cleared only when on target.
		if (aimShift.Equals(Vector3.zero)) aimShift = position + Random.insideUnitSphere * 0.1f;
		aimShift.y = 0;
		enableRotation = true;
		if (animationClip)
			animationClip.Play();
	}

	public override void Reset() {
		enableRotation = false;
		if (animationClip)
			animationClip.Stop();
	}
}
