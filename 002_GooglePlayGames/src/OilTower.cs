/*
 * Watches a sphere around the tower for enemy trucks and toggles an alarm. The alarm runs an
 * emitter, a pointer mark and one oil-steal effect while a truck is present, and stops them when
 * none is found.
 */
using UnityEngine;

public class OilTower : AObject
{
	#region CONSTANTS

	private const int HITABLE = 15;
	private const int TICK = 20;

	#endregion

	#region FIELDS

	public float range = 5f;
	public GeometryEmitter emitter;
	public PointerMark pointerMark;
	public Effect oilStealEffectPrefab;

	private Fraction fraction;
	private Effect oilStealEffect;

	#endregion

	#region SYSTEM METHODS

	void Start ()
	{
		fraction = Fraction.Find(tag);
	}

	void FixedUpdate ()
	{
		// The search runs only on ticks that GetTick(TICK) reports, not on every physics step.
		if(!GetTick(TICK)) return;

		Alarm(FindTruckInArea());
	}

	#endregion

	#region METHODS

	private Truck FindTruckInArea ()
	{
		// The mask 1 << HITABLE limits the overlap test to that single layer.
		Collider[] colliders = Physics.OverlapSphere(position, range, 1 << HITABLE);
		foreach (Collider collider in colliders)
		{
			// Only colliders tagged like the enemy fraction count, and only when their Target is a
			// Truck; the first match is returned.
			if(collider.tag == fraction.enemy.tag)
			{
				Truck truck = collider.GetComponent<Target>() as Truck;
				if(truck != null)
				{
					return truck;
				}
			}
		}
		
		return null;
	}

	private void Alarm (Truck truck)
	{
		if(truck != null)
		{
			// Each toggle checks the current state first, so repeated ticks neither restart the
			// emitter nor create a second effect.
			if(!emitter.emit)
			{
				emitter.Emit();
			}

			if(!pointerMark.enabled)
			{
				pointerMark.enabled = true;
			}

			if(oilStealEffect == null)
			{
				oilStealEffect = oilStealEffectPrefab.Instantiate(position, rotation);
			}
		}
		else
		{
			if(emitter.emit)
			{
				emitter.Stop();
			}
			
			if(pointerMark.enabled)
			{
				pointerMark.enabled = false;
			}

			if(oilStealEffect != null)
			{
				oilStealEffect.Remove();
				oilStealEffect = null;
			}
		}
	}

	#endregion
}
