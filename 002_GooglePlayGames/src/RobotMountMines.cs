using UnityEngine;

/// <summary>
/// Вместилище для мин
/// </summary>
public class RobotMountMines : RobotMountAmmo
{
	/// <summary>
	/// Массив точек запуска
	/// </summary>
	public Transform[] points;

	/// <summary>
	/// Смонтировать мину в каждый загрузочный слой
	/// </summary>
	/// <param name="position"></param>
	/// <param name="rotation"></param>
	public override void Use(Vector3 position, Quaternion rotation, float damage)
	{
		// Unlike the cluster, each mine gets the full damage; as there, the point offset is rotated
		// by the mount.
		foreach (var point in points)
			if (mountPrefab != null)
				mountPrefab.Instantiate(position + rotation * point.localPosition, point.rotation, damage);

		SpawnEffect(position, rotation);
	}

	/// <summary>
	/// Метод отладки
	/// </summary>
	void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.green;
		// Editor-only drawing of each launch point with a radius-1 sphere.
		foreach (var point in points)
			Gizmos.DrawWireSphere(point.position, 1);
	}
}
