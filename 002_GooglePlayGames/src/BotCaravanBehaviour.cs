using UnityEngine;

/// <summary>
/// Drives a caravan truck to its driver's current point. Returns false once the point is reached,
/// so AmmoTruckDriver moves on to the next point or lets the truck escape after the last one.
/// </summary>
[RequireComponent(typeof(Unit))]
public class BotCaravanBehaviour : BotBehaviour
{
    public float reachDistance = 1f;

    public override bool UpdateBehaviour(float deltaTime)
    {
        if (forcedBehaviour == null || !forcedBehaviour.UpdateBehaviour(deltaTime)) {
            Vector3 point = behaviourDelegate.GetDestinationPoint();
            if (!point.IsDistanceHigh(unit.position, reachDistance)) {
                return false;
            }
            unit.Move(point);
        }
        return true;
    }
}
