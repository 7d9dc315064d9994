/*
 * Creates a helper object at an owner's position that can be rotated around points or turned by
 * 180 degrees. It reports whether the owner is still within radius of it. Create names the object
 * after the owner and calls Init, which squares radius.
 */
using UnityEngine;

public class RallyPoint : AObject
{
    public static RallyPoint Create(Transform owner, float radius)
    {
        var go = new GameObject("RallyPoint(" + owner.gameObject.name + ")");
        var rp = (RallyPoint)go.AddComponent(typeof(RallyPoint));

        rp.Init(owner, radius);

        return rp;
    }

    Transform owner;
    float radius;

    public bool isNear
    {
        // radius is stored squared and compared with the squared distance, so a radius of 2 means
        // within 2 units.
        get { return (position - owner.position).sqrMagnitude < radius; }
    }

    public float distance
    {
        get { return Vector3.Distance(position, owner.position); }
    }

    void Init(Transform owner, float radius)
    {
        this.owner = owner;
        this.radius = radius * radius;
        this.position = owner.position;
    }

    public void RotateAround(Vector3 point, float angle)
    {
        goTransform.RotateAround(point, Vector3.up, angle);
    }

    public void Rotate(Vector3 angle)
    {
        goTransform.Rotate(angle, Space.World);
    }

    public void Inverse()
    {
        Rotate(Vector3.up * 180f);
    }

    public void Destroy()
    {
        GameObject.Destroy(gameObject);
    }
}
