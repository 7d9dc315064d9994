/*
 * Emits a dust particle each time Utils.IsDistanceHigh reports movement beyond minDistance since
 * the last emission; the component disables itself if no dust emitter is found.
 */
using UnityEngine;

public class TrackTrail : AObject
{
	private DustEmmiter dustEmmiter;

	private Vector3 previous;

	public float minDistance = 0.2f;

	private void Start()
	{
		this.dustEmmiter = DustEmmiter.current;
		this.previous = this.position;
		if (this.dustEmmiter == null)
		{
			base.enabled = false;
		}
	}

	private void FixedUpdate()
	{
		if (Utils.IsDistanceHigh(this.position, this.previous, this.minDistance))
		{
			this.previous = this.position;
			this.dustEmmiter.SpawnEmit(base.goTransform);
		}
	}
}
