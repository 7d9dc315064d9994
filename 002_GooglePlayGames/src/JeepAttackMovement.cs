/*
 * Each update moves the unit toward a point 5 units ahead and 1 to its right, and it returns true
 * only when a forced behaviour takes over.
 */
using UnityEngine;

public class JeepAttackMovement : BotBehaviour
{
    public float pointDistance = 0.5f;
    public float radiusAroundTarget = 4f;
    public float nextPointAngle = 60f;
    public Target target;

    Vector3 nextPoint = Vector3.zero;

    public void Reset() {
        nextPoint = Vector3.zero;
    }

	public override bool UpdateBehaviour(float deltaTime)
    {
        if (forcedBehaviour != null && forcedBehaviour.UpdateBehaviour(deltaTime)) {
            return true;
        }

        unit.Move(unit.position + unit.forward * 5f + unit.transform.right);

        return false;
    }

    void OnDrawGizmos()
    {
        Gizmos.DrawSphere(nextPoint, 0.5f);
    }
}
