/*
 * Base for components whose GetPoint supplies each particle's world emit position.
 */
using UnityEngine;

public abstract class EmitArea : MonoBehaviour
{
    public Transform positionTransform;

    public abstract Vector3 GetPoint();
}
