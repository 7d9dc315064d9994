/*
 * Forwards aim, fire and reset calls to its weapon and mirrors the weapon's fire and reload events
 * on its view; the events are hooked once in Start.
 */
using UnityEngine;

public class TractorTurret: AObject {

	public Weapon weapon;
	public UnitView view;
	
	void Start() {
		RegisterWeaponEvents();
	}

	public void AimWeapon(Vector3 vector) {
		weapon.Aim(vector);
	}

	public void ResetAim() {
		weapon.Reset();
	}

	public void ResetWeapon() {
		ResetAim();
		StopFire();
	}

	public void Fire() {
		weapon.Fire();
	}
	
	public void StopFire() {
		view.StopFire();
	}

	void RegisterWeaponEvents() {
		weapon.onReload += OnWeaponReload;
		weapon.onFire += OnWeaponFire;
	}

	void OnWeaponFire(Weapon weapon) {
		view.Fire();
	}

	void OnWeaponReload(Weapon weapon) {
		view.Reload();
	}
}
