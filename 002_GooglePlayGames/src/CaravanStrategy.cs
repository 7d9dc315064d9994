/*
 * Holds a caravan's route points and adopts spawned units that share its tag and carry an
 * AmmoTruckDriver. Each adopted unit is added to the fraction, pointed at this strategy with its
 * point index reset, and counted in trucksDestroyed when it is destroyed.
 */
using UnityEngine;

public class CaravanStrategy : AObject
{
    public Area[] points;
    public int trucksDestroyed;

	private UnitSpawner unitSpawner;

    public Fraction fraction { get; private set; }


    // --- Unity Events --- //
    void Start ()
    {
        // The fraction and the spawner are both looked up by this object's tag. If there is no
        // spawner, no units are adopted automatically.
        fraction = Fraction.Find (tag);

		unitSpawner = UnitSpawnerByID.Find(this.tag);
		if (unitSpawner != null) {
			unitSpawner.onUnitSpawned += OnUnitSpawned;
		}
    }
    // --- //


    // --- Public --- //
    public void AddUnit (Unit unit)
    {
        if (unit.tag == tag) {
            AmmoTruckDriver driver = unit.gameObject.GetComponent <AmmoTruckDriver> ();
            if (driver != null) {
                fraction.AddUnit (unit);
                driver.strategy = this;
                driver.ResetParams ();
                unit.onDestroyed += OnUnitDestroyed;
            }
        }
    }

    void OnUnitDestroyed (Target unit)
    {
        unit.onDestroyed -= OnUnitDestroyed;
        trucksDestroyed++;
    }

    void OnUnitSpawned(Unit unit)
    {
        AddUnit(unit);
    }
    // --- //

    void OnDrawGizmosSelected ()
    {
        Gizmos.color = Color.green;
        for (int index=0; index<points.Length-1; index++) {
            Gizmos.DrawLine(points[index].position, points[index+1].position);
        }
    }
}
