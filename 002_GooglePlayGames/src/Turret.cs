using UnityEngine;

/// <summary>
/// Deployable auto-turret: joins its tag's fraction when it appears and shoots the living enemy
/// nearest to it within weapon range.
/// </summary>
public class Turret : Unit {

	const int DELAY = 10;

	Fraction fraction;
	Target target;

	public override void Init() {
		target = null;
		fraction = Fraction.Find(tag);
		if (fraction != null)
			fraction.AddUnit(this);
	}

	void FixedUpdate() {
		if (fraction == null)
			return;
		if (target != null && (!target.alive || Utils.IsDistanceHigh(target.position, position, weapon.range))) {
			ResetWeapon();
			target = null;
		}
		// The enemy search is throttled to ticks.
		if (target == null && GetTick(DELAY))
			target = FindEnemy();
		if (target != null) {
			AimWeapon(target.position - position);
			if (weapon.aim && weapon.ready)
				Fire();
		}
	}

	Target FindEnemy() {
		Target result = null;
		float range = weapon.range * weapon.range;
		foreach (Target enemy in fraction.enemies) {
			float distance = (enemy.position - position).sqrMagnitude;
			if (distance < range && enemy.alive && enemy.targetable) {
				range = distance;
				result = enemy;
			}
		}
		return result;
	}
}
