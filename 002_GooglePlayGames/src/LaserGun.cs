/*
 * Spawns an effect at the launcher, reloads, and carries the effect along with the launcher until
 * its effectTime elapses.
 */
using UnityEngine;

public class LaserGun: Weapon {

	public Transform launcher;

	Transform fireMount;
	float transTimer;
	bool timerEnabled;
	
	public override void Fire() {
		if (ready) {
			base.Fire();
			StartFire();
		}
	}
	
	/// <summary>
	/// Checks ready again, so a direct call still respects the reload state.
	/// </summary>
	public void StartFire() {
		if (ready) {
			Fire fire = mount.Instantiate(launcher.position, launcher.rotation, damage) as Fire;
			fireMount = fire.transform;
			transTimer = fire.effectTime;
			timerEnabled = true;
			Reload();
		}
	}
	
	void FixedUpdate() {
		if (fireMount) {
			fireMount.position = launcher.position;
			fireMount.rotation = launcher.rotation;
		}
		if (timerEnabled) {
			transTimer -= Time.deltaTime;
			if (transTimer <= 0) {
				timerEnabled = false;
				fireMount = null;
			}
		}
	}
}
