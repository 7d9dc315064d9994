using UnityEngine;

/// <summary>
/// Вместилище для всего что будет устанавливаться на Unit-робота
/// </summary>
public class RobotMount : MonoBehaviour
{
	/// <summary>
	/// Эффект при установке "вместилища"
	/// </summary>
	public Effect spawnEffect;

	/// <summary>
	/// Метод использования
	/// </summary>
	/// <param name="position">Позиция в которой использовать</param>
	/// <param name="rotation">Поворот(для случаев когда используем в зависимости от поворота юнита)</param>
	public virtual void Use(Vector3 position, Quaternion rotation, float damage)
	{
	}

	public virtual void SpawnEffect(Vector3 position, Quaternion rotation)
	{
		// The base version ignores position and rotation; subclasses override it to place the
		// effect.
		if (spawnEffect != null)
			spawnEffect.Instantiate();
	}
}
