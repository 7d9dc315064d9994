/*
 * The default aimer: always on target, and Aim and Reset do nothing.
 */
using UnityEngine;

public class WeaponAimBehaviour : AObject {
	
	public virtual bool aim { get { return true; } }

	public virtual void Aim(Vector3 vector) {
	}

	public virtual void Reset() {
	}
}
