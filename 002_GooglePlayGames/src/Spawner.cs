/*
 * Turns unit prefabs into delivery orders through a single Order prototype, chosen at random, in
 * turn, by index, by type or directly.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{
	#region CONSTANTS

	/// <summary>
	/// Each value's ordinal indexes the units array, so the array must list its prefabs in this
	/// order.
	/// </summary>
	public enum UnitType
	{
		GatlingLigth,
		TankLight,
		RocketLight,
		GatlingMedium,
		TankMedium,
		RocketMedium,
		GatlingHeavy,
		TankHeavy,
		RocketHeavy
	}

	#endregion

	#region FIELDS

	public Unit[] units;
	public Order order;

	private int previousUnitIndex;

	#endregion
	
	#region PROPERTY

	/// <summary>
	/// Both selectors index units, so the array must not be empty; nextUnit keeps its own
	/// round-robin position.
	/// </summary>
	private Unit randomUnit {get{return units[UnityEngine.Random.Range(0, units.Length)]; }}
	private Unit nextUnit {get{return units[previousUnitIndex++ % units.Length]; }}

	#endregion

	#region METHODS
	
	public Order OrderRandomUnit (Vector3 location)
	{
		return order.Create(randomUnit, location);
	}
	
	public Order OrderNextUnit (Vector3 location)
	{
		return order.Create(nextUnit, location);
	}

	public Order OrderUnit (int index, Vector3 location)
	{
		return order.Create(units[index], location);
	}

	public Order OrderUnit (UnitType unitType, Vector3 location)
	{
		return OrderUnit((int)unitType, location);
	}

	public Order OrderUnit (Unit unit, Vector3 location)
	{
		return order.Create(unit, location);
	}

	#endregion
}
