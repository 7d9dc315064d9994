/*
 * A target combining movement, an optional weapon and a view: movement state and weapon events
 * drive view animations, and instances come from and return to the SceneResources pool.
 */
using UnityEngine;

public class Unit: Target {

	public Movement movement;
	public Weapon weapon;
	public UnitView view;
	public int price;

	void Start() {
		RegisterMovementEvents();
		if (weapon != null)
			RegisterWeaponEvents();
	}

	public Unit Instantiate(Vector3 position, Quaternion rotation) {
		GameObject clone = SceneResources.Pop(gameObject, position, rotation);
		// Remove pushes objects inactive, so a popped clone is reactivated together with its
		// children.
		clone.SetActiveRecursively(true);
		return clone.GetComponent<Unit>();
	}

	public override void Hit(Damage damage) {
		// Only hits the armor accepts count; once the armor rate reaches zero or below, the unit
		// explodes.
		if (armor.Apply(damage)) {
			OnHit();
			if (armor.rate <= 0)
				Explosion();
		}
	}
	
	public void Move(Vector3 point) {
		movement.Move(point);
	}

	public void Stop() {
		movement.Stop();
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
		
	public void Explosion() {
		Stop();
		view.Explosion();
		Destroy();
	}

	/// <summary>
	/// OnDestroyed runs before Remove deactivates the object and pushes it back to the pool.
	/// </summary>
	public void Destroy() {
		OnDestroyed();
		Remove();
	}

	public void Remove() {
		OnRemoved();
		gameObject.SetActiveRecursively(false);
		SceneResources.Push(gameObject);
	}

	public void UpdateMovement(Movement movement) {
		// Handlers move from the old movement to the new one, so the old movement stops reporting
		// to this unit.
		UnregisterMovementEvents();
		this.movement = movement;
		RegisterMovementEvents();
	}

	void RegisterWeaponEvents() {
		weapon.onReload += OnWeaponReload;
		weapon.onFire += OnWeaponFire;
	}

	void RegisterMovementEvents() {
		movement.onStateChanged += OnMovementStateChanged;
	}

	void UnregisterMovementEvents() {
		movement.onStateChanged -= OnMovementStateChanged;
	}
	
	void OnWeaponFire(Weapon weapon) {
		view.Fire();
	}

	void OnWeaponReload(Weapon weapon) {
		view.Reload();
	}

	void OnMovementStateChanged(Movement.State state) {
		switch(state) {
			case Movement.State.Move: view.Move(); break;
			case Movement.State.Stop: view.Stop(); break;
		}
	}
}
