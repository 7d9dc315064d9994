/*
 * Defines the base for components that pick a world position for spawning through GetPoint.
 */
using UnityEngine;

public abstract class SpawnArea : AObject
{
	#region METHODS
	public abstract Vector3 GetPoint();
	#endregion
}
