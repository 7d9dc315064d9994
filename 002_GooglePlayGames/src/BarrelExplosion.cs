/*
 * After Play, scales the object from its starting scale to targetScale over explosionDelay
 * seconds, then hits every Target within collisionRadius with the collision effect, leaves a
 * scorch and deactivates the object.
 */
using UnityEngine;

public class BarrelExplosion : UnitAnimationClip {
	
	public float collisionRadius = 1.0f;
	public CollisionEffect collision;
	public Scorch scorch;
	public float explosionDelay = 1.0f;
	public Vector3 targetScale = Vector3.one;
	
	int HITTABLE = 32768;
	
	bool isExplode = false;
	float timer = 0.0f;
	Vector3 defaultScale;
	
	void FixedUpdate () {
		if (!isExplode) return;
		timer += Time.deltaTime;
		// With explosionDelay 1 and timer 0.5 the scale is halfway; Lerp clamps its factor, so the
		// scale never overshoots targetScale.
		transform.localScale = Vector3.Lerp(defaultScale, targetScale, timer / explosionDelay);
		if (timer >= explosionDelay) {
			Collide();
		}
	}
	
	void Collide () {
		Collider[] cols = Physics.OverlapSphere(transform.position, collisionRadius, HITTABLE);
		foreach (Collider col in cols) {
			Target target = col.GetComponent<Target>();
			Hitable hitable = target;
			if (collision != null && hitable != null) collision.Apply(hitable);
		}
		isExplode = false;
		scorch.Instantiate(transform.position, transform.rotation);
		gameObject.SetActiveRecursively(false);
	}
	
	public override void Play () {
		isExplode = true;
		timer = 0;
		defaultScale = transform.localScale;
	}
	
	public override void Stop () {
	}
}
