/*
 * Spawns a lasting effect at the launcher when ready and keeps it attached to the launcher each
 * physics step; disabling the weapon removes that effect.
 */
using UnityEngine;

public class DOTWeapon: Weapon {

	public Transform launcher;

	Transform mountTransform;
	float transTimer;

	public override void Fire() {
		if (ready) {
			mountTransform = mount.Instantiate(launcher.position, launcher.rotation, damage).transform;
			base.Fire();
			Reload();
		}
	}

	void OnDisable() {
		if (mountTransform) {
			mountTransform.gameObject.GetComponent<Mount>().Remove();
			mountTransform = null;
		}
	}
	
	void FixedUpdate() {
		if (mountTransform) {
			mountTransform.position = launcher.position;
			mountTransform.rotation = launcher.rotation;
		}
	}
}
