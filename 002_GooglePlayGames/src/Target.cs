using System;
using UnityEngine;

/// <summary>
/// Everything that can be shot: units, bunkers, breakable props. Holds the Armor and tells
/// listeners when it is hit, destroyed and removed; the subclasses decide when that happens.
/// </summary>
public class Target : AObject, Hitable {

	public Armor armor = new Armor();
	/// <summary>
	/// Cleared while the target must not be aimed at (a burrowed drill).
	/// </summary>
	public bool targetable = true;

	public event Action<Target> onHit;
	public event Action<Target> onDestroyed;
	public event Action<Target> onRemoved;

	public float armorRate {
		get { return armor.rate; }
	}

	/// <summary>
	/// Active and with armor left; a destroyed or pooled target is not.
	/// </summary>
	public bool alive {
		get { return show && armor.rate > 0; }
	}

	/// <summary>
	/// Pooled targets come back from SceneResources whole, then the subclass resets its own state.
	/// </summary>
	void OnEnable() {
		armor.ResetInjury();
		Init();
	}

	/// <summary>
	/// Per-spawn reset, run every time the target is activated.
	/// </summary>
	public virtual void Init() {
	}

	/// <summary>
	/// Raises onHit when the armor takes the damage; a godlike armor ignores it.
	/// </summary>
	public virtual void Hit(Damage damage) {
		if (armor.Apply(damage))
			OnHit();
	}

	protected void OnHit() {
		if (onHit != null)
			onHit(this);
	}

	protected void OnDestroyed() {
		if (onDestroyed != null)
			onDestroyed(this);
	}

	protected void OnRemoved() {
		if (onRemoved != null)
			onRemoved(this);
	}
}
