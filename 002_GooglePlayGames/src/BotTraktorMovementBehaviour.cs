/*
 * Wanders by choosing a random horizontal point within areaRaius of the world origin whenever the
 * unit comes within reachDistance of its last point.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(Unit))]
public class BotTraktorMovementBehaviour : BotBehaviour
{
    public float reachDistance = 1f;
    public float areaRaius = 40;

    Vector3 point;
    

    // --- Unity Events --- //
    void OnEnable ()
    {
        point = unit.position;
    }

    public override bool UpdateBehaviour(float deltaTime)
    {
        if (forcedBehaviour == null || !forcedBehaviour.UpdateBehaviour(deltaTime)) {
            if (Vector3.Distance (unit.position, point) < reachDistance) {
                point = UnityEngine.Random.insideUnitSphere * areaRaius;
                point.y = 0;
                unit.Move(point);
            }
        } else if (forcedBehaviour != null) {
            // Resetting to the unit's position makes a new point get chosen once the forced
            // behaviour ends.
            point = unit.position;
        }
        return false;
    }
}
