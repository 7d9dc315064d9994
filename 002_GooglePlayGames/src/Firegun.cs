/*
 * Spawns a fire effect at the launcher, reloads at once, and keeps the effect following the
 * launcher for its effectTime; disabling the gun removes a still-active effect.
 */
using UnityEngine;

public class Firegun : Weapon {
	
	public Transform launcher;
	
	Transform fireMount;
	Fire fireInstance;
	float transTimer;
	bool timerEnabled;
	
	public override void Fire() {
		if (ready) {
			fireInstance = mount.Instantiate(launcher.position, launcher.rotation, damage) as Fire;
			fireMount = fireInstance.transform;
			transTimer = fireInstance.effectTime;
			timerEnabled = true;
			base.Fire();
			Reload();
		}
	}

	void OnDisable() {
		if (fireInstance && fireInstance.gameObject.active) {
			fireInstance.Remove();
			fireInstance = null;
		}
	}
	
	void FixedUpdate() {
		if (fireMount) {
			fireMount.position = launcher.position;
			fireMount.rotation = launcher.rotation;
		}
		if (timerEnabled) {
			transTimer -= Time.deltaTime;
			// After effectTime the effect is released and stops following, but it is not removed.
			if (transTimer <= 0) {
				timerEnabled = false;
				fireMount = null;
			}
		}
	}
}
