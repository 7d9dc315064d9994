/*
 * Plays the given clip by name on the unit's Animation; Stop does nothing.
 */
using UnityEngine;

public class TractorAttackAnimation : UnitAnimationClip
{
	public Animation unitAnimation;
	public AnimationClip clip;
	
	public override void Play()
	{
		unitAnimation.Play( clip.name );
	}
	
	public override void Stop()
	{}
}
