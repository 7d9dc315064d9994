/*
 * Always reports ready but fires only once per enable: it spawns its mount, then explodes its
 * unit.
 */
using UnityEngine;

public class ExplosiveBox: Weapon {

	public Unit unit;

	bool reload;

	public override bool ready { get { return true; } }

	void OnEnable() {
		reload = true;
	}

	public override void Fire() {
		if (reload) {
			mount.Instantiate(position, rotation, damage);
			reload = false;
			unit.Explosion();
		}
	}
}
