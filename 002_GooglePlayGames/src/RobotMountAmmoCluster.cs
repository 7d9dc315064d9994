using UnityEngine;

public class RobotMountAmmoCluster : RobotMountAmmo
{
	/// <summary>
	/// Массив точек запуска
	/// </summary>
	public Transform[] points;

	/// <summary>
	/// Смонтировать пули по очереди
	/// </summary>
	/// <param name="position"></param>
	/// <param name="rotation"></param>
	public override void Use(Vector3 position, Quaternion rotation, float damage)
	{
		// Damage is split evenly across points; e.g. 30 damage over 3 points gives 10 per shot.
		foreach (var point in points)
			if (mountPrefab != null)
				mountPrefab.Instantiate(position + rotation * point.localPosition, rotation * point.rotation, damage / points.Length);

		SpawnEffect(position, rotation);
	}
}
