/*
 * Base for unit spawners: subclasses call OnUnitSpawned, which raises onUnitSpawned when anyone
 * has subscribed.
 */
using UnityEngine;
using System;

public class UnitSpawner : MonoBehaviour
{
	#region FIELDS

	public event Action<Unit> onUnitSpawned;

	#endregion

	#region METHODS

	protected void OnUnitSpawned (Unit unit)
	{
		if(onUnitSpawned != null) onUnitSpawned(unit);
	}

	#endregion
}
