/*
 * A mark that follows one transform. MarksController hides it while its single renderer is
 * visible.
 */
using UnityEngine;

public class TargetMark : Mark
{
    public Transform targetLocation;

    public MeshRenderer targetRenderer;

    public override bool isTargetVisible
    {
        get
        {
            return this.targetRenderer.isVisible;
        }
    }

    public override Vector3 targetPosition
    {
        get
        {
            return this.targetLocation.position;
        }
    }
}
