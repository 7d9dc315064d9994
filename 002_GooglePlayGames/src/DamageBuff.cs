using UnityEngine;

public class DamageBuff : Buff {
	
	MultiGun multiGun;
	
	float baseMultiplier;
	
	public static DamageBuff Init (Unit unit) {
		DamageBuff res = unit.GetComponent<DamageBuff>();
		if (res == null) {
			res = unit.gameObject.AddComponent<DamageBuff>();
		}
		return res;
	}
	
	public void Apply (float rate, float time) {
		
		// Releases earlier buffs first, so the multiplier saved below is the base value and not a
		// boosted one.
		ReleaseAll();
		if (multiGun == null) {
			multiGun = GetComponentInChildren<MultiGun>();
		}
		// With no MultiGun in the children, nothing is applied and no timer starts.
		if (multiGun != null) {
			// baseMultiplier holds the previous multiplier, which Release puts back; the rate
			// parameter is the boosted value.
			this.baseMultiplier = multiGun.multiplier;
			multiGun.multiplier = rate;
			this.timer = time;
		}
		
	}
	
	protected override void Release () {
		if (multiGun != null) {
			multiGun.multiplier = baseMultiplier;
		}
	}
	
}
