/*
 * Spawns a hero unit on request and reports it. When addToGeneral is set, it registers itself with
 * the General found by its own tag.
 */
using UnityEngine;

public class HeroSpawner : UnitSpawner
{
	#region FIELDS
	
	public Unit unit;
	public bool addToGeneral = true;

	#endregion

	#region METHODS

	public static HeroSpawner Find ()
	{
		return FindObjectOfType(typeof(HeroSpawner)) as HeroSpawner;
	}

	#endregion

	#region SYSTEM METHODS

	void Start()
	{
		if(addToGeneral)
		{
			General general = General.Find(tag);
			if(general != null)
			{
				general.AddSpawner(this);
			}
		}
	}

	#endregion

	#region METHODS

	/// <summary>
	/// Instantiates the unit prefab directly, with no Order or delivery delay.
	/// </summary>
	public void SpawnHero (Vector3 point, Quaternion rotation)
	{
		Unit newUnit = unit.Instantiate(point, rotation);
		OnUnitSpawned(newUnit);
	}
	#endregion
}
