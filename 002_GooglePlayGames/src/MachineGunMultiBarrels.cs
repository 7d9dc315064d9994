/*
 * Fires a burst of one shot per barrel point in order, with shootDelay between shots, splits
 * damage evenly among the points, then reloads.
 */
using UnityEngine;

public class MachineGunMultiBarrels: Weapon {
	
	public Transform[] points;
	public float shootDelay = 0.1f;

	int barrelsCount;

	void OnEnable() {
		Reload();
	}

	public override void Fire() {
		if (ready) {
			// With 3 points, barrelsCount 3, 2, 1 picks indices 0, 1, 2.
			Transform dmgPoint = points[(points.Length - barrelsCount) % points.Length];
			float dmg = damage / (points.Length > 0 ? points.Length : 1);
			mount.Instantiate(dmgPoint.position, dmgPoint.rotation, dmg);
			base.Fire();
			if (--barrelsCount > 0) {
				timer = shootDelay;
			} else
				Reload();
		}
	}

	public override void Reload() {
		base.Reload();
		barrelsCount = points.Length;
	}
}
