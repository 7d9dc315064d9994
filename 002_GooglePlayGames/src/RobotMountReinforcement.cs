using UnityEngine;

/// <summary>
/// Вызов подкрепления
/// </summary>
public class RobotMountReinforcement : RobotMount
{
	/// <summary>
	/// Юниты участвующие в подкреплении
	/// </summary>
	public Unit[] units;

	/// <summary>
	/// Вызвать подкрепление
	/// </summary>
	public override void Use(Vector3 position, Quaternion rotation, float power)
	{
		var spawner = ReinforcementSpawner.current;
		if (spawner != null)
		{
			// Power is divided among the ordered units; e.g. power 12 with 3 units gives 4 each.
			// An empty list falls back to 1.
			var points = units.Length > 0 ? power / units.Length : 1;
			// Init must run before OrderUnit so every order uses this value.
			spawner.Init(points);
			foreach (var unit in units)
				spawner.OrderUnit(unit);
		}

		SpawnEffect(position, rotation);
	}
}
