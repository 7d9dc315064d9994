/*
 * Keeps a random selection of units alive in a spawn area. After each spawnDelay it orders one
 * more unit from data while live units plus pending orders are below data.limit.
 */
using UnityEngine;
using System.Collections.Generic;

public class RandomUnitSpawner : UnitSpawner
{
	#region FIELDS

	public Spawner spawner;
	public Fraction fraction;
	public SpawnArea spawnArea;
	public RandomUnitSpawnerData data;

	private float timer;
	/// <summary>
	/// Orders placed but not yet delivered; counting them keeps in-flight units from pushing the
	/// spawner past the limit.
	/// </summary>
	private int orderCount;
	private List<Target> units = new List<Target>();
	
	#endregion
	
	#region PROPERTY
	
	private int currentLimit
	{
		get{return units.Count + orderCount;}
	}
	
	#endregion
	
	#region SYSTEM METHODS
	
	void FixedUpdate ()
	{
		if(data == null) return;

		if((timer += Time.deltaTime) > data.spawnDelay)
		{
			timer = 0;
			// With limit 4, 2 live units and 1 pending order, 3 < 4 so one more is ordered.
			if(data.limit > currentLimit)
			{
				OrderUnit();
			}
		}
	}
	
	#endregion

	#region METHODS

	public void SetData (RandomUnitSpawnerData randomUnitSpawnerData)
	{
		data = randomUnitSpawnerData;
	}

	private void OrderUnit ()
	{
		// A null unit orders nothing, and the timer is already reset, so the next try comes a full
		// delay later.
		Unit unit = data.GetUnit();
		
		if(unit)
		{
			Vector3 orderLocation = spawnArea.GetPoint();
			Order order = spawner.OrderUnit(unit, orderLocation);
			order.onOrderCompleted += OnOrderCompleted;
			orderCount++;
		}
	}
	
	private void OnUnitDestroyed (Target target)
	{
		target.onDestroyed -= OnUnitDestroyed;
		units.Remove(target);
	}
	
	private void OnOrderCompleted (Order order, Unit unit)
	{
		order.onOrderCompleted -= OnOrderCompleted;
		// Delivered units are tracked until destroyed, which frees their slot.
		unit.onDestroyed += OnUnitDestroyed;
		units.Add(unit);
		OnUnitSpawned (unit);
		orderCount--;
	}

	#endregion
}
