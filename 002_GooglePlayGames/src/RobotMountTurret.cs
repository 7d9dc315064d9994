/*
 * Spawns a turret and sets its weapon's damage per shot to damage times cooldown, so damage acts
 * as a rate per second.
 */
using UnityEngine;

public class RobotMountTurret : RobotMount
{

	public Turret turretPrefab;

	public override void Use(Vector3 position, Quaternion rotation, float damage)
	{
		if (turretPrefab != null)
		{
			var turret = turretPrefab.Instantiate(position, rotation);
			turret.weapon.damage = damage * turret.weapon.cooldown;
		}

		SpawnEffect(position, rotation);
	}
}
