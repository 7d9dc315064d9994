using System;
using UnityEngine;

/// <summary>
/// Health model of a Target. health is the full amount of hit points; the injury is the part of
/// it already lost, so rate is 1 when intact and 0 or below when destroyed. Every change raises
/// onChanged.
/// </summary>
[Serializable]
public class Armor {

	public enum Type {
		normal,
		godlike
	}

	public float health = 100f;
	public Type type = Type.normal;

	public event Action<Armor> onChanged;

	float injury;

	/// <summary>
	/// Part of health left: 1 intact, 0.5 half, 0 or below destroyed. An overkill takes it under
	/// zero.
	/// </summary>
	public float rate {
		get { return 1f - injury; }
	}

	/// <summary>
	/// Takes the damage from the health and returns true, or ignores it and returns false when the
	/// armor is godlike (a shield). A damage of 25 on 100 health takes the rate from 1 to 0.75.
	/// </summary>
	public bool Apply(Damage damage) {
		if (type == Type.godlike)
			return false;
		injury += damage.value / health;
		OnChanged();
		return true;
	}

	/// <summary>
	/// Gives back the part of health rate stands for, e.g. 0.25 takes 0.5 to 0.75; never past
	/// intact.
	/// </summary>
	public void RestoreRate(float rate) {
		injury = Mathf.Clamp01(injury - rate);
		OnChanged();
	}

	/// <summary>
	/// Sets the part of health lost: 0.5 leaves the armor at half.
	/// </summary>
	public void SetInjury(float rate) {
		injury = rate;
		OnChanged();
	}

	/// <summary>
	/// Back to full health.
	/// </summary>
	public void ResetInjury() {
		SetInjury(0f);
	}

	void OnChanged() {
		if (onChanged != null)
			onChanged(this);
	}
}
