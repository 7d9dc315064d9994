/*
 * Spawns fixed packages of units at once, each unit at a point from its package's area.
 */
using UnityEngine;

public class UnitSpawnerInArea : UnitSpawner
{
	#region STRUCTURES

	[System.Serializable]
	public class UnitSpawnerPackage
	{
		public Unit unit;
		public int count;

		public SpawnArea area;
	}
	
	#endregion
	
	#region FIELDS

	public UnitSpawnerPackage[] packages;

	#endregion

	#region METHODS

	public void Spawn ()
	{
		foreach (UnitSpawnerPackage package in packages)
		{
			for (int i = 0; i < package.count; i++)
			{
				// Each copy asks the area for a new point, with identity rotation; a count of zero
				// or less spawns none.
				Unit clone = package.unit.Instantiate(package.area.GetPoint(), Quaternion.identity);
				OnUnitSpawned(clone);
			}
		}
	}
	#endregion
}
