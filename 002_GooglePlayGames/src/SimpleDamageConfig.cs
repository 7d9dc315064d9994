/*
 * Scales a SimpleDamage value by mission level, through TargetConfig.
 */
using UnityEngine;

public class SimpleDamageConfig : TargetConfig
{
	public SimpleDamage simpleDamage;

	protected override float configValue {
		get {
			return simpleDamage.damage;
		}
		set {
			simpleDamage.damage = value;
		}
	}

}
