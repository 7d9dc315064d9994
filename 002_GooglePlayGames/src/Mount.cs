using UnityEngine;

/// <summary>
/// Weapon payload (shell, flame, saw, drill, rocket) taken from the SceneResources pool. A mount
/// with speed flies forward and is spent on the first target it touches; every mount goes back to
/// the pool after lifeTime.
/// </summary>
public class Mount : AObject {

	/// <summary>
	/// Layer of the objects that can be hit (mask 32768 in BarrelExplosion).
	/// </summary>
	protected const int HITTABLE_LAYER = 15;

	/// <summary>
	/// The prefab's own damage; every clone gets the damage passed to Instantiate.
	/// </summary>
	public float damage = 5f;
	public float speed;
	public float lifeTime = 1f;

	protected float currentSpeed;

	float timer;

	/// <summary>
	/// Reset on each enable because pooled instances are reused.
	/// </summary>
	void OnEnable() {
		timer = 0;
		currentSpeed = speed;
		Init();
	}

	void FixedUpdate() {
		if (currentSpeed > 0)
			position += forward * (currentSpeed * Time.deltaTime);
		if ((timer += Time.deltaTime) >= lifeTime)
			Remove();
	}

	/// <summary>
	/// Only a flying mount is spent on contact; a standing one (flame, laser) deals its damage
	/// through Collide, called by the area effect it carries.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (currentSpeed > 0 && other.gameObject.layer == HITTABLE_LAYER) {
			Target target = other.GetComponent<Target>();
			if (target != null) {
				Collide(target);
				Remove();
			}
		}
	}

	protected virtual void Init() {
	}

	/// <summary>
	/// The damage is set before activation, so Init already sees it.
	/// </summary>
	public Mount Instantiate(Vector3 position, Quaternion rotation, float damage) {
		GameObject clone = SceneResources.Pop(gameObject, position, rotation);
		Mount mount = clone.GetComponent<Mount>();
		mount.damage = damage;
		clone.SetActiveRecursively(true);
		return mount;
	}

	/// <summary>
	/// Hits the target once with this mount's damage.
	/// </summary>
	public void Collide(Target target) {
		target.Hit(new Damage(damage));
	}

	/// <summary>
	/// Deactivate before pushing back so the pooled object stops updating.
	/// </summary>
	public virtual void Remove() {
		gameObject.SetActiveRecursively(false);
		SceneResources.Push(gameObject);
	}
}
