/*
 * Makes a target that breaks in stages as its armor falls. Once armor runs out it either turns
 * into ruins in place or returns itself to the scene pool. Init must run before the first hit
 * because it creates the completed-stage list.
 */
using UnityEngine;
using System.Collections.Generic;

public class BreakableTarget : Target
{
	#region FIELDS

	public List<FractureStage> stages;
	public bool autodestroy;
	public GeometryEmitter ruinEmitter;
	public GameObject shadow;

	public List<Behaviour> disableComponents;

	/// <summary>
	/// Stages already played, so that each stage plays only once per Init.
	/// </summary>
	private List<FractureStage> completedStages;

	#endregion
	
	#region OVERRIDE METHODS
	
	public override void Init ()
	{
		collider.enabled = true;
		completedStages = new List<FractureStage>();
	}
	
	/// <summary>
	/// Nothing happens unless armor.Apply reports true. A stage plays once armorRate falls to its
	/// rate: stages at 0.75 and 0.5 with armorRate at 0.6 play only the 0.75 stage.
	/// </summary>
	public override void Hit (Damage damage)
	{
		if(armor.Apply(damage))
		{
			OnHit();

			foreach (FractureStage stage in stages) 
			{
				if(!completedStages.Contains(stage))
				{
					if(stage.rate >= armorRate)
					{
						PlayStage(stage);
					}
				}
			}
			if(armor.rate <= 0)
			{
				Explosion();
			}
		}
	}

	private void PlayStage (FractureStage stage)
	{
		if(stage == null) return;
		stage.anim.Play();
		completedStages.Add(stage);
	}

	protected virtual void Explosion ()
	{
		// Ruin mode keeps the object in the scene with collision and the listed components off;
		// autodestroy pools it instead.
		if(!autodestroy)
		{
			collider.enabled = false;
			if(shadow != null) shadow.active = false;
			if(ruinEmitter != null) ruinEmitter.Emit();

			foreach (Behaviour component in disableComponents)
			{
				component.enabled = false;
			}

			OnDestroyed();
		}
		else Destroy();
	}

	public void Destroy ()
	{
		OnDestroyed ();
		Remove ();
	}

	/// <summary>
	/// Deactivates the object and pushes it into SceneResources for reuse.
	/// </summary>
	public void Remove ()
	{
		OnRemoved();
		gameObject.SetActiveRecursively(false);
		SceneResources.Push(gameObject);
	}

	#endregion
}

[System.Serializable]
public class FractureStage
{
	public float rate;
	public UnitAnimationClip anim;
}
