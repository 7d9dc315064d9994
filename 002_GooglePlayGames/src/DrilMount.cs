using UnityEngine;

/// <summary>
/// Drill attack. The drill keeps it at its point for time seconds; Fire hits every target
/// around it but the drilling unit itself.
/// </summary>
public class DrilMount : Mount {

	public float radius = 1f;
	/// <summary>
	/// The drilling unit's collider, skipped by Fire.
	/// </summary>
	public SphereCollider unitCollider;

	/// <summary>
	/// How long the attack runs before the mount goes back to the pool.
	/// </summary>
	public float time {
		get { return lifeTime; }
	}

	public void Fire() {
		Collider[] colliders = Physics.OverlapSphere(position, radius, 1 << HITTABLE_LAYER);
		foreach (Collider other in colliders) {
			if (other == unitCollider)
				continue;
			Target target = other.GetComponent<Target>();
			if (target != null)
				Collide(target);
		}
	}
}
