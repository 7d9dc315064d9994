/*
 * Delivers a unit through a pooled container. Create activates a pooled copy at the location with
 * a random yaw. OnEnable then plays the animations and schedules Ready. Ready spawns the unit,
 * completes the order and schedules the container's return to the pool.
 */
using UnityEngine;
using System;

public class UnitContainer : Order
{
	#region FIELDS

	public float delay = 1f;
	public Effect landedEffect;
	public Animation[] animations;
	public MeshRenderer meshRenderer;

	public Unit unit;

	#endregion

	#region PROPERTY
	
	/// <summary>
	/// The order costs the same as the unit it carries.
	/// </summary>
	public override int price
	{
		get {return unit.price;}
	}

	#endregion

	#region METHODS

	public override Order Create(Unit unit, Vector3 location)
	{
		GameObject clone = SceneResources.Pop(gameObject, location, Quaternion.Euler(Vector3.up*UnityEngine.Random.Range(0, 360f)));
		UnitContainer container = clone.GetComponent<UnitContainer>();
		// The unit is assigned before activation, because activation runs OnEnable, which
		// schedules Ready.
		container.unit = unit;
		clone.SetActiveRecursively(true);
		return container;
	}

	#endregion
	
	#region SYSTEM METHODS

	void OnEnable ()
	{
		foreach (Animation animation in animations)
		{
			animation.Play();
		}
		
		// The unit appears delay seconds before the clip ends: a 3 second clip with delay 1 spawns
		// it at 2 seconds. The container is removed at 3 seconds.
		Invoke("Ready", base.animation.clip.length - delay);
	}

	void Ready ()
	{
		Unit newUnit = unit.Instantiate(transform.position, transform.rotation);
		Complete(newUnit);

		// The landing effect is made only when a camera renders the container.
		if(meshRenderer.isVisible)
		{
			landedEffect.Instantiate(transform.position, transform.rotation);
		}
		Invoke("Remove", delay);
	}

	public void Remove()
	{
		gameObject.SetActiveRecursively(false);
		SceneResources.Push(gameObject);
	}

	#endregion
}
