using System;
using UnityEngine;

/// <summary>
/// Base for scene objects, with helpers that act on all children, inactive ones included.
/// </summary>
public abstract class AObject : MonoBehaviour
{
    public delegate void PObjectDestroyed<T>(T obj) where T : AObject;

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
