/*
 * Snaps to the aim direction at once, counts as aimed within half a degree of target, and resets
 * to the parent's forward.
 */
using UnityEngine;

public class WeaponDrillAimBehaviour : WeaponAimBehaviour {

	public Transform target;

	public override bool aim { get { return Vector3.Angle(forward, target.position - position) <= 0.5f; } }
	
	public override void Aim(Vector3 vector) {
		rotation = Quaternion.LookRotation(vector);
	}
	
	public override void Reset() {
		forward = parent.forward;
	}
}
