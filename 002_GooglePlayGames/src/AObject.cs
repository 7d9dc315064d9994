using System;
using UnityEngine;

/// <summary>
/// Base for scene objects, with helpers that act on all children, inactive ones included.
/// </summary>
public abstract class AObject : MonoBehaviour
{
    public delegate void PObjectDestroyed<T>(T obj) where T : AObject;

    private Transform cacheTransform;
    private int tick;

    /// <summary>
    /// The object's transform, fetched once and cached.
    /// </summary>
    public Transform goTransform
    {
        get
        {
            if (cacheTransform == null)
            {
                cacheTransform = transform;
            }
            return cacheTransform;
        }
    }

    public Vector3 position
    {
        get { return goTransform.position; }
        set { goTransform.position = value; }
    }

    public Quaternion rotation
    {
        get { return goTransform.rotation; }
        set { goTransform.rotation = value; }
    }

    public Vector3 forward
    {
        get { return goTransform.forward; }
        set { goTransform.forward = value; }
    }

    public Vector3 localPosition
    {
        get { return goTransform.localPosition; }
        set { goTransform.localPosition = value; }
    }

    public Quaternion localRotation
    {
        get { return goTransform.localRotation; }
        set { goTransform.localRotation = value; }
    }

    public Transform parent
    {
        get { return goTransform.parent; }
        set { goTransform.parent = value; }
    }

    /// <summary>
    /// Whether the object is active; setting it activates or deactivates the object with all its
    /// children.
    /// </summary>
    public bool show
    {
        get { return gameObject.active; }
        set { gameObject.SetActiveRecursively(value); }
    }

    public void LookAt(Vector3 point)
    {
        goTransform.LookAt(point);
    }

    /// <summary>
    /// Counts its own calls and is true on every ticks-th one, so called once per FixedUpdate it
    /// is true once every ticks physics steps.
    /// </summary>
    protected bool GetTick(int ticks)
    {
        if (++tick >= ticks)
        {
            tick = 0;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the first child component whose object name matches exactly, or null when none does.
    /// </summary>
    protected T GetChild<T>(string name) where T : AObject
    {
        T[] components = GetComponentsInChildren<T>(true);

        foreach (T component in components)
        {
            if (name.Equals(component.name)) return component;
        }

        return null;
    }

    /// <summary>
    /// Renderers that carry a UIWidget are left alone so NGUI elements keep their own visibility.
    /// </summary>
    public void RenderObject(bool isVisible)
    {
        foreach (Renderer component in GetComponentsInChildren<Renderer>(true))
        {
            if (component.GetComponent<UIWidget>() == null)
            {
                component.enabled = isVisible;
            }
        }
    }

    public void ColliderObject(bool isVisible)
    {
        foreach (Collider component in GetComponentsInChildren<Collider>(true))
        {
            component.enabled = isVisible;
        }
    }
}
