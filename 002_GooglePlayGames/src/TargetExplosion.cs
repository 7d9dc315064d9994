using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays staged emitters, effects and sounds as the target's armor falls, then disables collision
/// and the listed components at zero; enabling restores them.
/// </summary>
public class TargetExplosion : MonoBehaviour 
{
	[System.Serializable]
	public class TargetExplosionStage
	{
		public float rate;
		public GeometryEmitter emitter;
		public Effect effect;
		public AudioSource audioSource;
	}

	public Target target;
	public List<TargetExplosionStage> stages;

	public List<MonoBehaviour> disableComponents;
	
	/// <summary>
	/// Recreated in OnEnable, so a reused object replays every stage.
	/// </summary>
	private List<TargetExplosionStage> completeStages;

	/// <summary>
	/// Subscribed once in Start; OnEnable only resets state.
	/// </summary>
	void Start ()
	{
		target.onHit += OnTargetHit;
	}
	
	void OnEnable()
	{
		completeStages = new List<TargetExplosionStage>();
		target.collider.enabled = true;

		foreach (MonoBehaviour component in disableComponents)
		{
			component.enabled = true;
		}
	}

	void OnTargetHit (Target target)
	{
		foreach (TargetExplosionStage stage in stages) 
		{
			if(!completeStages.Contains(stage))
			{
				// Each stage fires once, when armorRate falls to its rate. Its emitter is
				// required, while the effect and sound are optional.
				if(stage.rate >= target.armorRate)
				{
					stage.emitter.Emit();

					if(stage.effect)
					{
                        stage.effect.Instantiate(stage.emitter.position, Quaternion.identity);
					}

					if(stage.audioSource)
					{
						stage.audioSource.Play();
					}
					
					completeStages.Add(stage);
				}
			}
		}

		// The shutdown repeats on every hit at zero armor; OnEnable reverses it.
		if(target.armorRate <= 0)
		{
			target.collider.enabled = false;

			foreach (MonoBehaviour component in disableComponents)
			{
				component.enabled = false;
			}
		}
	}
}
