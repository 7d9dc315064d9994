/*
 * Chooses a unit from targetFraction.units for the player's unit and aims the weapon at it. While
 * a stick direction is set, FixedUpdate re-picks the target on every step. Otherwise it keeps the
 * current target until that target is untargetable, inactive or out of range, and then takes the
 * nearest one. Update turns the weapon toward the target, the stick direction or the unit's
 * forward, and every change goes through SetTarget so the crosshair follows.
 */
using UnityEngine;

public class AutoAim : PlayerListener {

	const float RANGE_RATIO = 1.2f;
	
	public Fraction targetFraction;
	public Crosshair crosshair;

	Unit unit;
	Target target;
	
	float range;
	
	Vector3 aimDirection;
	
	void Awake() {
		// Starts with no target so the crosshair is hidden. crosshair must be assigned by then,
		// because SetTarget does not check it.
		SetTarget(null);
	}
	
	void FixedUpdate() {
		if (unit == null) {
			return;
		}
		
		if (aimDirection != Vector3.zero) {
			SetTarget(FindTarget(aimDirection));
		}
		
		if (target != null && !target.targetable) {
			SetTarget(null);
		}
		
		if (target != null && target.gameObject.active) {
			if (Utils.IsDistanceHigh(unit.position, target.position, range)) {
				SetTarget(null);
			}
		}
		else {
			// Runs when no target is held or the held one is inactive, and picks the nearest
			// instead.
			SetTarget(FindTarget());
		}
	}
	
	void Update() {
		if (unit != null) {
			if (target != null) {
				unit.AimWeapon(target.position - unit.position);
			}
			else {
				unit.AimWeapon(aimDirection != Vector3.zero ? aimDirection : unit.forward);
			}
		}
	}
	
	void OnDisable() {
		if (crosshair != null)
			crosshair.SetTarget(null);
	}
	
	public override void OnUnitSet(Unit unit) {
		this.unit = unit;
		if (unit != null) {
			// For example, a weapon range of 10 gives 12.
			range = unit.weapon.range * RANGE_RATIO;
		}
		else {
			SetTarget(null);
		}
	}
	
	public void SetAimDirection(Vector2 vector) {
		// The stick's y axis maps to world z, which keeps the direction on the ground plane.
		// Vector3.zero means no direction is set.
		aimDirection = new Vector3(vector.x, 0, vector.y);
	}
	
	public void ResetAimDirection() {
		aimDirection = Vector3.zero;
	}
	
	Target FindTarget(Vector3 vector) {
		float minAngle = float.PositiveInfinity;
		Target resultTarget = null;
		
		foreach (Target target in targetFraction.units) {
			if (target == unit) {
				continue;
			}
			
			if (Utils.IsDistanceLow(target.position, unit.position, range)) {
				// No angle limit applies here: any targetable unit in range qualifies, and the
				// smallest angle to vector wins.
				float angle = Vector3.Angle(target.position - unit.position, vector);
				if (angle < minAngle && target.targetable) {
					minAngle = angle;
					resultTarget = target;
				}
			}
		}
		
		return resultTarget;
	}
	
	
	Target FindTarget() {
		float minDistance = float.PositiveInfinity;
		float sqrRange = range * range;
		Target resultTarget = null;
		
		foreach (Target target in targetFraction.units) {
			if (target == unit) {
				continue;
			}
			
			// Squared distances avoid a square root; a range of 12 gives sqrRange 144.
			float distance = (unit.position - target.position).sqrMagnitude;
			if (distance > sqrRange) {
				continue;
			}
			
			if (distance < minDistance && target.targetable) {
				minDistance = distance;
				resultTarget = target;
			}
		}
		
		return resultTarget;
	}
	
	void SetTarget(Target newTarget) {
		target = newTarget;
		crosshair.SetTarget(target);
	}
}
