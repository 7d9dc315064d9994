/*
 * Orders units from a Spawner at fixed intervals, one per enabled spawn point. It stops ordering
 * once the fraction's live units plus orders still in flight reach unitsLimit. Each pending order
 * stays in the list until its completion callback removes it and reports the new unit.
 */
using UnityEngine;
using System.Collections.Generic;

public class AreasUnitSpawner : UnitSpawner
{
	#region FIELDS

	public Fraction fraction;
	public int unitsLimit = 5;
	public float delay = 1f;
	public Spawner spawner;
	public SpawnPoint[] spawnAreas;
	public Spawner.UnitType[] unitTypes;

	private int spawnArea;
	private int unitIndex;
	private float timer;
	private List<Order> orders = new List<Order>();

	#endregion

	#region PROPERTY

	/// <summary>
	/// Counts the pending orders plus each member of fraction.units that is a Unit.
	/// </summary>
	private int battleLimit
	{
		get 
		{
			int count = orders.Count;
			foreach (Target target in fraction.units)
			{
				if(target as Unit) count ++;
			}
			return count;
		}
	}

	#endregion

	#region SYSTEM METHODS

	void FixedUpdate ()
	{
		if((timer += Time.deltaTime) > delay)
		{
			timer = 0;

			// The limit is re-read for each point, so orders placed earlier in this loop count.
			// With limit 5, 3 units and 1 pending, the first enabled point orders and the rest
			// wait.
			foreach (SpawnPoint spawnArea in spawnAreas)
			{
				if(spawnArea.enabled && unitsLimit > battleLimit)
				{
					OrderUnit(spawnArea);
				}
			}
		}
	}

	#endregion

	#region METHODS

	private void OrderUnit (SpawnPoint spawnArea)
	{
		// Cycles through unitTypes; the enum value indexes the Spawner's prefabs.
		Spawner.UnitType unitType = unitTypes[unitIndex++ % unitTypes.Length];
		Order order = spawner.OrderUnit(unitType, spawnArea.point);
		order.onOrderCompleted += OnOrderCompleted;
		orders.Add(order);
	}

	private void OnOrderCompleted (Order order, Unit unit)
	{
		order.onOrderCompleted -= OnOrderCompleted;
		orders.Remove(order);
		OnUnitSpawned(unit);
	}

	#endregion
}
