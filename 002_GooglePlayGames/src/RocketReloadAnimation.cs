/*
 * Plays the mesh's Reload animation and sets every rocket object active again; Stop does nothing.
 */
using UnityEngine;

public class RocketReloadAnimation : UnitAnimationClip
{
	public Animation meshAnimation;
	public GameObject[] rockets;
	
	public override void Play()
	{
		// play the animation
		meshAnimation.Play( "Reload" );
		
		// reload rockets
		foreach( GameObject rocket in rockets )
			rocket.active = true;
	}
	
	public override void Stop()
	{}
}
