using UnityEngine;

/// <summary>
/// Hits with the same flat damage every time.
/// </summary>
public class SimpleDamage : CollisionEffect {

	public float damage = 10f;

	public override void Apply(Hitable hitable) {
		hitable.Hit(new Damage(damage));
	}
}
