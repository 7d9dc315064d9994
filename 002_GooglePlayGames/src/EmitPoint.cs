/*
 * Emits at positionTransform's world position as it is at each call.
 */
using UnityEngine;

public class EmitPoint : EmitArea
{
    public override Vector3 GetPoint()
    {
        return positionTransform.position;
    }
}
