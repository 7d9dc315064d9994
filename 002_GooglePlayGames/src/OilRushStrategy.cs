/*
 * Drives oil trucks for the side matching this object's tag. Start looks up that side's fraction
 * and spawner. Spawned units carrying an OilTruckDriver join the fraction and get this strategy.
 * Drivers then ask for refuel and escape destinations, each picked as the control point with the
 * highest advantage.
 */
using UnityEngine;

public class OilRushStrategy : AObject
{
	public ControlPoint[] refuelPoints;
	public ControlPoint[] escapePoints;
	public float storage;

	public Fraction fraction { get; private set; }

	private UnitSpawner unitSpawner;

	void Start()
	{
		// AddUnit depends on this lookup, so it needs Start to have run.
		fraction = Fraction.Find(tag);
		unitSpawner = UnitSpawnerByID.Find(tag);
		if (unitSpawner != null)
		{
			unitSpawner.onUnitSpawned += OnUnitSpawned;
		}
	}

	public void AddUnit(Unit unit)
	{
		if (unit.tag == tag)
		{
			// Units without an OilTruckDriver are not added to the fraction.
			OilTruckDriver driver = unit.gameObject.GetComponent<OilTruckDriver>();
			if (driver != null)
			{
				fraction.AddUnit(unit);
				driver.strategy = this;
			}
		}
	}

	void OnUnitSpawned(Unit unit)
	{
		AddUnit(unit);
	}

	public Vector3 GetRefuelPoint (Vector3 point)
	{
		// With no refuel points, the caller's own position is returned.
		Vector3 result = point;
		float advantage = Mathf.NegativeInfinity;
		foreach (ControlPoint controlPoint in refuelPoints)
		{
			float pointAdvantage = controlPoint.GetAdvantage(fraction, point);
			// Strict comparison means the earliest of equally scored points wins.
			if (pointAdvantage > advantage)
			{
				advantage = pointAdvantage;
				result = controlPoint.GetLocation();
			}
		}
		return result;
	}

	public Vector3 GetEscapePoint (Vector3 point)
	{
		Vector3 result = point;
		float advantage = Mathf.NegativeInfinity;
		foreach (ControlPoint controlPoint in escapePoints)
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
