using UnityEngine;

/// <summary>
/// What a blast or a kick does to a Hitable it touched.
/// </summary>
public abstract class CollisionEffect : MonoBehaviour {

	public abstract void Apply(Hitable hitable);
}
