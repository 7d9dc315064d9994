/*
 * Scales weapon damage by level: it reads weapon.mount.damage and writes weapon.damage.
 */
using UnityEngine;

public class WeaponDamageConfig : TargetConfig
{
	public Weapon weapon;
	
	protected override float configValue {
		get {
			return weapon.mount.damage;
		}
		set {
            weapon.damage = value;
		}
	}

}
