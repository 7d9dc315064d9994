/*
 * Fires a drill mount that runs for its own time, keeping it aligned with the point; firing stays
 * blocked until that time runs out, and then the weapon reloads.
 */
using System;
using UnityEngine;

public class Drill: Weapon {

	public SphereCollider unitCollider;
	public Unit unit;
	public Transform point;
	public Action<Unit> onDamageEnd;

	float runTimer;
	bool timerEnabled;
	Transform tempMount;

	/// <summary>
	/// Also not ready while a drill run is counting down.
	/// </summary>
	public override bool ready { get { return base.ready && !timerEnabled; } }

	void OnEnable() { 
		Reload();
		mount.show = false;
	}
	
	void FixedUpdate() {
		if (tempMount) {
			tempMount.position = point.position;
			tempMount.rotation = point.rotation;
		}
		if (timerEnabled) {
			runTimer -= Time.deltaTime;
			if (runTimer < 0) {
				timerEnabled = false;
				// Reload waits until the run ends, unlike Cannon, which reloads on firing.
				Reload();
				tempMount = null;
			}
		}
	}

	public override void Fire() {
		if (ready) {
			DrilMount drilMount = mount.Instantiate(position, rotation, damage) as DrilMount;
			this.tempMount = drilMount.transform;
			drilMount.unitCollider = unitCollider;
			runTimer = drilMount.time;
			timerEnabled = true;
			drilMount.Fire();
			base.Fire();
		}
	}
}
