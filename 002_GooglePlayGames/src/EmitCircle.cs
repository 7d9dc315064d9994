/*
 * Returns a random point in a flat rectangle with half-sizes circleArea.x and circleArea.y on
 * positionTransform's local XZ plane, then rotated and moved into world space.
 */
using System;
using UnityEngine;

public class EmitCircle : EmitArea
{
    public Vector2 circleArea = Vector2.zero;

    public override Vector3 GetPoint()
    {
        var rndPos = new Vector3();
        rndPos.x = UnityEngine.Random.Range(-circleArea.x, circleArea.x);
        rndPos.z = UnityEngine.Random.Range(-circleArea.y, circleArea.y);
        return (positionTransform.rotation * rndPos) + positionTransform.position;
    }
}
