/*
 * Spawns the scorch, if set, at this object's pose, then deactivates this object and its children.
 */
using UnityEngine;

public class ScorchAnimation : UnitAnimationClip
{
	public Scorch scorch;
	
	public override void Play()
	{
		if( scorch != null )
			scorch.Instantiate( transform.position, transform.rotation );
		gameObject.SetActiveRecursively( false );
	}
	
	public override void Stop()
	{}
}
