/*
 * A pooled arrow. Instantiate takes a copy from SceneResources at the given pose, activates it
 * with its children and returns its PointerArrow. Remove deactivates it and returns it to the
 * pool.
 */
using UnityEngine;

public class PointerArrow : AObject
{
    public PointerArrow()
    {
        
    }

    public PointerArrow Instantiate(Vector3 position, Quaternion rotation)
    {
        GameObject instance = SceneResources.Pop(this.gameObject, position, rotation);

        instance.SetActiveRecursively(true);

        return instance.GetComponent<PointerArrow>();
    }

    public void Remove()
    {
        this.gameObject.SetActiveRecursively(false);

        SceneResources.Push(this.gameObject);
    }
}
