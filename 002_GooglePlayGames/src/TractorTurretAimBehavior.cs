/*
 * A smooth aim that always reports on target, and whose Reset aims back at the forward direction
 * it had, relative to root, when enabled.
 */
using UnityEngine;

public class TractorTurretAimBehavior : SmoothWeaponAim {

	public AObject root;
	Vector3 startDirection;

	public override bool aim { get { return true;} }

	void OnEnable() {
		startDirection = Quaternion.Inverse(root.rotation) * forward;
	}
	
	public override void Aim(Vector3 vector) {
		base.Aim(vector);
	}
	
	public override void Reset() {
		base.Aim(root.rotation * startDirection);
	}
}
