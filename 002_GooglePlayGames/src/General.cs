/*
 * Commands one tagged side by registering Soldier units from its spawners into its fraction and
 * assigning itself as their commander. It picks movement targets by scoring its control points'
 * advantage for the fraction.
 */
using UnityEngine;
using System.Collections.Generic;

public class General : Commander
{
	public List<UnitSpawner> spawners;
	public ControlPoint[] controlPoints;

	/// <summary>
	/// Returns the first General whose tag matches, or null if none does.
	/// </summary>
	public static General Find(string tag)
	{
		Object[] objects = FindObjectsOfType(typeof(General));
		foreach (Object item in objects)
		{
			General general = item as General;
			if (general != null && general.tag == tag)
			{
				return general;
			}
		}
		return null;
	}

	void Start()
	{
		foreach (UnitSpawner spawner in spawners)
		{
			spawner.onUnitSpawned += OnUnitSpawned;
		}
	}

	public void AddSpawner(UnitSpawner unitSpawner)
	{
		unitSpawner.onUnitSpawned += OnUnitSpawned;
		// Subscribes first, so later spawns from this spawner are routed to AddUnit.
		spawners.Add(unitSpawner);
	}

	public void AddUnit(Unit unit)
	{
		// Units of other tags, or without a Soldier, are ignored.
		if (unit.tag == tag)
		{
			Soldier soldier = unit.gameObject.GetComponent<Soldier>();
			if (soldier != null)
			{
				fraction.AddUnit(unit);
				soldier.commander = this;
			}
		}
	}

	void OnUnitSpawned(Unit unit)
	{
		AddUnit(unit);
	}

	public override List<Target> GetEnemies ()
	{
		return fraction.enemies;
	}

	/// <summary>
	/// Chooses the lowest-advantage control point; with no control points the input point comes
	/// back unchanged.
	/// </summary>
	public override Vector3 GetSafePoint (Vector3 point)
	{
		Vector3 result = point;
		float advantage = Mathf.Infinity;
		foreach (ControlPoint controlPoint in controlPoints)
		{
			float pointAdvantage = controlPoint.GetAdvantage(fraction, point);
			// Strict comparison keeps the first of tied points.
			if (pointAdvantage < advantage)
			{
				advantage = pointAdvantage;
				result = controlPoint.GetLocation();
			}
		}
		return result;
	}

	/// <summary>
	/// Mirror of GetSafePoint, choosing the highest advantage instead.
	/// </summary>
	public override Vector3 GetAttackPoint (Vector3 point)
	{
		Vector3 result = point;
		float advantage = Mathf.NegativeInfinity;
		foreach (ControlPoint controlPoint in controlPoints)
		{
			float pointAdvantage = controlPoint.GetAdvantage(fraction, point);
			if (pointAdvantage > advantage)
			{
				advantage = pointAdvantage;
				result = controlPoint.GetLocation();
			}
		}
		return result;
	}
}
