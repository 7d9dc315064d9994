/*
 * Reset on Emit or Stop; UpdateComponent returns true while still active.
 */
using UnityEngine;

public abstract class GEComponent : AObject
{
    public abstract void ResetComponent();
    public abstract bool UpdateComponent(float deltaTime);
}
