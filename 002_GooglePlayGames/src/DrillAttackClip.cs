/*
 * Plays the attack clip and exposes the unit only once attacking: OnEnable hides it from aiming
 * and targeting, while Play sets AimTarget priority to Medium and marks the Target targetable.
 */
using UnityEngine;

public class DrillAttackClip : UnitAnimationClip {
	
	public Animation unitAnimation;
	public AnimationClip clip;
	
	public AimTarget aimTarget;
	
	Target target;
	
	void OnEnable () {
		target = GetComponent<Target>();
		if (aimTarget) {
			aimTarget.priority = AimTarget.Priority.Never;
		}
		target.targetable = false;
	}
	
	public override void Play ()
	{
		if (aimTarget) {
			aimTarget.priority = AimTarget.Priority.Medium;
		}
		target.targetable = true;
		unitAnimation.Play(clip.name);
	}

	public override void Stop ()
	{
	}
	
}
