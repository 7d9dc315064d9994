/*
 * Play zeroes the timer and arms a flag; FixedUpdate plays the clip once the timer passes delay,
 * about 5 seconds by default, then disarms.
 */
using UnityEngine;

public class TractorReloadAnimation : UnitAnimationClip
{
	public Animation unitAnimation;
	public AnimationClip clip;
	public float delay = 5.0f;
	
	private bool play;
	private float timer = 6.0f;
	
	public override void Play ()
	{
		timer = 0.0f;
		play = true;
	}
	
	private void FixedUpdate()
	{
		if( timer > delay && play )
		{
			unitAnimation.Play( clip.name );
			play = false;
		}
		else
		{
			timer += Time.deltaTime;
		}
	}
	
	public override void Stop()
	{}
}
