/*
 * Scales the target's armor health by mission level, through TargetConfig.
 */
using UnityEngine;

public class ArmorConfig : TargetConfig
{
	protected override float configValue {
		get {
			return target.armor.health;
		}
		set{
			target.armor.health = value;
		}
	}

}
