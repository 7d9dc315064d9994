/*
 * Targets an enemy of its fraction within weapon range. While that enemy stays visible, in range
 * and inside the allowed arc, it sweeps the aim around the enemy and fires whenever the weapon is
 * aimed and ready. Otherwise it resets the aim and, when GetTick(10) allows, searches for a new
 * target.
 */
using UnityEngine;

public class TractorTurretController: AObject {

	public TractorTurret turret;
	public AObject root;
	public float maxTurretRotationAngle = 90;
	public float maxFireRotationAngle = 10;
	public float rotationSpeed = 5; // maximum rotation speed in degree / second

	private Fraction fraction;
	private Target target;
	private float range;
	private float angle;
	private Vector3 startDirection;

	void Start() {
		range = turret.weapon.range;
		fraction = Fraction.Find(tag);
		startDirection = Quaternion.Inverse(root.rotation) * forward;
	}

	bool RotationOnCW(Vector3 a, Vector3 b) { // clockwise rotation
		// Equals the y component of a × b and returns true when that is negative.
		return a.z * b.x - a.x * b.z < 0;
	}

	bool InDamageArea(Vector3 vector) {
		Vector3 direction = Quaternion.Inverse(root.rotation) * vector; // direction in local space
		float ang = Vector3.Angle(startDirection, direction);
		// The sign of maxTurretRotationAngle picks one side: for example, 90 allows up to 90
		// degrees on the side where RotationOnCW is true, and -90 allows the other side.
		return Mathf.Abs(maxTurretRotationAngle) >= ang && ((RotationOnCW(startDirection, direction) && maxTurretRotationAngle > 0) || (!RotationOnCW(startDirection, direction) && maxTurretRotationAngle < 0));
	}

	void FixedUpdate() {
		if (target != null && target.show && Utils.IsDistanceLow(target.position, turret.position, range)) {
			Vector3 direction = target.position - turret.position;
			direction.Normalize();
			angle += rotationSpeed * Time.deltaTime;
			// angle grows by rotationSpeed per second and sets the phase of the sweep.
			angle %= 360;
			if (InDamageArea(direction)) {
				if (turret.weapon.aim && turret.weapon.ready) {
					// PingPong swings from 0 to maxFireRotationAngle, and subtracting half centres
					// the swing; for example, 10 gives yaw offsets from -5 to +5 degrees.
					Vector3 firingDirection = Quaternion.Euler(Vector3.up * (Mathf.PingPong(angle, maxFireRotationAngle) - maxFireRotationAngle / 2)) * direction;
					turret.AimWeapon(firingDirection);
					turret.Fire();
				}
			}
			else {
				turret.weapon.aimBehaviour.Reset();
			}
			if (!target.alive)
				SetTarget(null);
		}
		else {
			if (GetTick(10))
				SetTarget(FindEnemy());
			turret.weapon.aimBehaviour.Reset();
		}
	}

	void SetTarget(Target target) {
		if (this.target != null)
			turret.StopFire();
		this.target = target;
		angle = 0;
	}
	
	Target FindEnemy() {
		foreach(Target enemy in fraction.enemies) {
			if (!enemy.show || enemy == turret) continue;
			turret.weapon.aimBehaviour.Reset();
			if (enemy.alive && Utils.IsDistanceLow(enemy.position, turret.position, range))
				return enemy;
		}
		return null;
	}
}
