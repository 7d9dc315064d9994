/*
 * A mark for a location with several target renderers. It counts as visible when any non-null
 * renderer is visible, so an empty list leaves the mark showing on the border. Its position is
 * taken from targetLocation.
 */
using System.Collections.Generic;
using UnityEngine;

public class PointMark : Mark
{
    public Transform targetLocation;

    public List<MeshRenderer> targetsRenderers = new List<MeshRenderer>();

    public override bool isTargetVisible
    {
        get
        {
            foreach (MeshRenderer renderer in this.targetsRenderers)
            {
                if (renderer != null && renderer.isVisible)
                {
                    return true;
                }
            }

            return false;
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
