/*
 * Base class for border marks. By default a mark reports a visible target at the origin, so
 * MarksController keeps it hidden. Instantiate takes a pooled copy through SceneResources.Pop,
 * activates it and returns its T component. Remove deactivates the mark and pushes it back into
 * the pool.
 */
using UnityEngine;

public class Mark : AObject
{
    public Mark()
    {

    }

    public virtual bool isTargetVisible
    {
        get { return true; }
    }

    public virtual Vector3 targetPosition
    {
        get { return Vector3.zero; }
    }

    public T Instantiate<T>(Vector3 position, Quaternion rotation) where T : Mark
    {
        GameObject instance = SceneResources.Pop(this.gameObject, position, rotation);

        instance.SetActiveRecursively(true);

        return instance.GetComponent<T>();
    }

    public void Remove()
    {
        this.gameObject.SetActiveRecursively(false);

        SceneResources.Push(this.gameObject);
    }
}
