/*
 * Spins the object around an axis using real time, so it keeps rotating while the time scale is
 * zero.
 */
using UnityEngine;

public class RotateObject : AObject
{
	public float speed = 1f;

	public Vector3 axis = Vector3.left;

	private float lastTime;

	private void OnEnable()
	{
		this.lastTime = Time.realtimeSinceStartup;
	}

	private void Update()
	{
		base.goTransform.RotateAroundLocal(this.axis, this.speed * (Time.realtimeSinceStartup - this.lastTime));
		this.lastTime = Time.realtimeSinceStartup;
	}
}
