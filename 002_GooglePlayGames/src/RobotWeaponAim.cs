using UnityEngine;

public class RobotWeaponAim : WeaponAimBehaviour {
	
	public Transform[] weapons;
	public float rotateSpeed = 360f;
	public float resetSpeed = 5f;
	public float aimAngle = 5f;
	public float rotateDelay = 1f;

	Quaternion previousRotation = Quaternion.identity;
	Quaternion currentRotation = Quaternion.identity;
	Vector3 targetPosition;
	float rotateTime;
	float rotateTimer;
	float rotateDelayTimer;
	bool aiming;

	/// <summary>
	/// Aimed when within aimAngle degrees of the last requested rotation.
	/// </summary>
	public override bool aim { get { return Quaternion.Angle(currentRotation, rotation) < aimAngle; } }
	
	void OnEnable() {
		Reset();
	}
	
	void Update() {
		float deltaTime = Time.deltaTime;
		if (deltaTime == 0) return;
		// Aims from a non-zero Aim until Reset; an aim straight along z (identity) is still an aim.
		if (aiming) {
			rotateTimer += deltaTime;
			// At t = rotateTimer / rotateTime the turn finishes after rotateTime. A rotateTime of
			// 0 divides by zero, and Lerp clamps t at 1.
			rotation = Quaternion.Lerp(previousRotation, currentRotation, rotateTimer / rotateTime);
			foreach (Transform weapon in weapons) {
				// Each barrel looks at a point 1 unit above the target, then blends back from the
				// previous rotation by the same fraction.
				weapon.LookAt(targetPosition + Vector3.up);
				weapon.rotation = Quaternion.Lerp(previousRotation, weapon.rotation, rotateTimer / rotateTime);
			}
		}
		else {
			// The return to rest starts only after rotateDelay seconds without a new aim.
			rotateDelayTimer += deltaTime;
			if (rotateDelayTimer >= rotateDelay) {
				localRotation = Quaternion.Lerp(localRotation, currentRotation, deltaTime * resetSpeed);
				foreach (Transform weapon in weapons) {
					weapon.rotation = Quaternion.Lerp(weapon.rotation, rotation, deltaTime * resetSpeed);
				}
			}
		}
	}

	public override void Aim(Vector3 vector) {
		// The vector is a direction, as for every aim behaviour; it is flattened to y = 0, so the
		// aim stays horizontal, and the barrels look at the ground point it leads to.
		vector.y = 0;
		targetPosition = new Vector3(position.x + vector.x, 0, position.z + vector.z);
		currentRotation = Quaternion.LookRotation(vector);
		previousRotation = rotation;
		rotateTimer = 0;
		// With rotateSpeed at 360°/s, a 90° turn takes 0.25 s.
		rotateTime = Quaternion.Angle(currentRotation, previousRotation) / rotateSpeed;
		rotateDelayTimer = 0;
		aiming = vector != Vector3.zero;
	}

	public override void Reset() {
		currentRotation = Quaternion.identity;
		aiming = false;
	}
}
