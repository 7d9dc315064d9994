/*
 * Delivers reinforcement units to a spawn area. Each unit gets the configured weapon damage, and
 * no more than limit of them stay alive.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReinforcementSpawner : UnitSpawner
{
	#region CONSTANTS

	/// <summary>
	/// The spawner that ran Awake most recently.
	/// </summary>
	public static ReinforcementSpawner current;

	#endregion
	
	#region FIELDS

	public int limit = 3;
	public Spawner spawner;
	public SpawnArea spawnArea;
	private List<Unit> units = new List<Unit>();

	private float damage;

	#endregion

	#region SYSTEM METHODS

	void Awake ()
	{
		current = this;

	}

	#endregion

	#region METHODS

	/// <summary>
	/// Stores the weapon damage given to every unit delivered afterwards.
	/// </summary>
	public void Init (float damage)
	{
		this.damage = damage;
	}

	public void OrderUnit (Unit unit)
	{
		Order order = spawner.OrderUnit(unit, spawnArea.GetPoint());
		order.onOrderCompleted += OnOrderCompleted;
	}

	private void OnOrderCompleted (Order order, Unit unit)
	{
		order.onOrderCompleted -= OnOrderCompleted;
		unit.onDestroyed += OnUnitDestroyed;
		this.units.Add(unit);

		if(unit.weapon) unit.weapon.damage = damage;

		// Once an arrival exceeds the limit, the oldest unit explodes. With limit 3, the fourth
		// arrival makes units[0] explode.
		if(this.units.Count > limit)
		{
			this.units[0].Explosion();
		}

		OnUnitSpawned (unit);
	}

	void OnUnitDestroyed (Target unit)
	{
		unit.onDestroyed -= OnUnitDestroyed;
		// The cast holds because only delivered Units subscribe to this handler.
		units.Remove((Unit)unit);
	}

	#endregion
}
