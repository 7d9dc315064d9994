/*
 * Temporarily changes the owning unit's armor type for a timed duration. Apply saves the previous
 * type, and Release restores it.
 */
using UnityEngine;

public class ShieldBuff : Buff {
	private Armor.Type armorType;
	private Armor armorCache;

	private Armor armor {
		get {
			if (armorCache == null) {
				armorCache = GetComponent <Target> ().armor;
			}
			return armorCache;
		}
	}

	public static ShieldBuff Init (Unit unit) {
		ShieldBuff shield = unit.GetComponent <ShieldBuff> ();
		if (shield == null) {
			shield = unit.gameObject.AddComponent <ShieldBuff> ();
		}

		return shield;
	}

	public void Apply (Armor.Type armorType, float time) {
		// ReleaseAll runs before the current type is saved. Without armor, Apply changes nothing
		// and leaves the timer as it was.
		ReleaseAll ();
		if (armor != null) {
			this.armorType = armor.type;
			armor.type = armorType;
			timer = time;
		}
	}

	override protected void Release () {
		armor.type = armorType;
	}
}
