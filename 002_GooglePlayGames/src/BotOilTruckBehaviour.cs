/*
 * Runs the oil truck cycle for OilTruckDriver. While the truck is not refuelled and the enemy
 * fraction still has points, it drives to the refuel point and loads, taking the loaded points off
 * the enemy. Otherwise it drives to the escape point and unloads into the strategy's storage. It
 * always returns true.
 */
using UnityEngine;

[RequireComponent(typeof(Unit))]
public class BotOilTruckBehaviour: BotBehaviour
{
    public float refuelRange = 1;
    public float escapeRadius = 2;

    OilTruckDriver driver { get { return behaviourDelegate as OilTruckDriver; } }


    // --- Public --- //
    public override bool UpdateBehaviour (float deltaTime)
    {
        if (forcedBehaviour == null || !forcedBehaviour.UpdateBehaviour(deltaTime)) {

            if (!driver.truck.refuled && driver.fraction.enemy.points > 0) {
                Vector3 point = behaviourDelegate.GetDestinationPoint();

                // The driver supplies the destination and picks the refuel or escape point using
                // the same condition as this branch.
                if (point.IsDistanceHigh(unit.position, refuelRange)) {
                    unit.Move(point);
                } else {
                    unit.Stop();

                    int points = driver.truck.LoadTank(deltaTime);
                    if (points > 0) {
                        driver.fraction.enemy.DecreasePoints(points);
                    }
                }
            } else {
                Vector3 point = behaviourDelegate.GetDestinationPoint();
                if (point.IsDistanceHigh(unit.position, escapeRadius)) {
                    unit.Move (point);
                } else {
                    unit.Stop();

                    if (driver.truck.tankVolumeRate > 0) {
                        driver.strategy.storage += driver.truck.UnloadTank();
                    }
                }
            }
        }
        return true;
    }
}
