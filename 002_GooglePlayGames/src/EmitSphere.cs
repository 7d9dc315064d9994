/*
 * Returns a random point in a box with half-extents sphereArea around positionTransform. Each
 * local axis is sampled uniformly, then the point is rotated and moved into world space.
 */
using System;
using UnityEngine;

public class EmitSphere : EmitArea
{
    public Vector3 sphereArea = Vector3.zero;

    public override Vector3 GetPoint()
    {
        var rndPos = new Vector3();
        rndPos.x = UnityEngine.Random.Range(-sphereArea.x, sphereArea.x);
        rndPos.y = UnityEngine.Random.Range(-sphereArea.y, sphereArea.y);
        rndPos.z = UnityEngine.Random.Range(-sphereArea.z, sphereArea.z);
        return (positionTransform.rotation * rndPos) + positionTransform.position;
    }
}
