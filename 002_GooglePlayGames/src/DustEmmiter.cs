/*
 * Shared particle emitter, found by object name; SpawnEmit places one particle at a transform,
 * rotated to the negated yaw plus 45 degrees.
 */
using UnityEngine;

public class DustEmmiter : AObject
{
	public float energy = 1f;

	public float size = 1f;

	public static DustEmmiter current
	{
		get
		{
			return GameObject.Find("DustEmmiter").GetComponent<DustEmmiter>();
		}
	}

	public void SpawnEmit(Transform location)
	{
		base.particleEmitter.Emit(location.position, Vector3.zero, this.size, this.energy, Color.white, -location.rotation.eulerAngles.y + 45f, 0f);
	}
}
