using UnityEngine;

/// <summary>
/// Вместилище для вооружения
/// </summary>
public class RobotMountAmmo : RobotMount
{
	/// <summary>
	/// Префаб, который будет использоваться при смонтировании
	/// </summary>
	public Mount mountPrefab;

	/// <summary>
	/// Смонтировать префаб из mountPrefab
	/// </summary>
	/// <param name="position">Позиция</param>
	/// <param name="rotation">Поворот</param>
	public override void Use(Vector3 position, Quaternion rotation, float damage)
	{
		// With no prefab, nothing is mounted, but the spawn effect below still plays.
		if (mountPrefab != null)
			mountPrefab.Instantiate(position, rotation, damage);

		SpawnEffect(position, rotation);
	}

	public override void SpawnEffect(Vector3 position, Quaternion rotation)
	{
		// The effect's own local offset and rotation are turned by the mount rotation, so it
		// follows the robot's facing.
		if (spawnEffect != null)
			spawnEffect.Instantiate(
				position + rotation * spawnEffect.localPosition,
				rotation * spawnEffect.rotation);
	}
}
