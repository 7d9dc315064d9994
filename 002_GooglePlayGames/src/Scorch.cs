using UnityEngine;

/// <summary>
/// Scorch mark left on the ground by an explosion: a pooled Effect that goes away after
/// autoRemoveTime.
/// </summary>
public class Scorch : Effect {
}
