/*
 * Fires one projectile from the point transform whenever ready, then reloads immediately.
 */
using UnityEngine;

public class Cannon: Weapon {

	public Transform point;

	void OnEnable() {
		Reload();
	}
	
	public override void Fire() {
		if (ready) {
			mount.Instantiate(point.position, point.rotation, damage);
			base.Fire();
			Reload();
		}
	}
}
