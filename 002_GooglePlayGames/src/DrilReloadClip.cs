/*
 * Plays a reload clip while keeping the unit untargetable: OnEnable, Play and Stop each clear the
 * Target's targetable flag, and OnEnable and Play also set the AimTarget priority to Never.
 */
using UnityEngine;

public class DrilReloadClip : UnitAnimationClip {
	
	public Animation unitAnimation;
	public AnimationClip clip;
	
	public AimTarget aimTarget;
	
	bool animEnabled =  false;
	
	Target target;
	
	void OnEnable () {
		if (aimTarget) {
			aimTarget.priority = AimTarget.Priority.Never;
		}
		// Play and Stop use this cached Target, so both depend on OnEnable having run first.
		target = GetComponent<Target>();
		target.targetable = false;
	}
	
	public override void Play ()
	{
		if (aimTarget) {
			aimTarget.priority = AimTarget.Priority.Never;
		}
		target.targetable = false;
		unitAnimation.Play(clip.name);
		animEnabled = true;
	}
	
	void FixedUpdate () {
		if (animEnabled) {
			if (!unitAnimation.IsPlaying(clip.name)) {
			}
		}
	}
	
	public override void Stop ()
	{
		animEnabled = false;
		target.targetable = false;
	}
	
}
