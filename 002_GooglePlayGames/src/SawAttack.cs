/*
 * Winds the saw up by enabling its rotation, then after delay seconds FixedUpdate plays the clip,
 * hides the saw, stops rotating and launches it.
 */
using UnityEngine;

public class SawAttack : UnitAnimationClip
{
	public GameObject saw;
	public Animation unitAnimatino;
	public AnimationClip clip;
	public RotateAnimation rotateAnim;
	public SawThrower sawThrower;
	public float delay = 1f;
	
	private float timer;
	
	public override void Play()
	{
		// Repeat calls during the wind-up leave the timer running.
		if( !rotateAnim.enabled )
		{
			rotateAnim.enabled = true;
			timer = 0.0f;
		}
	}
	
	private void FixedUpdate()
	{
		if( rotateAnim.enabled )
		{
			timer += Time.deltaTime;
			if( timer > delay )
			{
				unitAnimatino.Play( clip.name );
				saw.renderer.enabled = false;
				rotateAnim.enabled = false;
				sawThrower.Launch();
			}
		}
	}
	
	public override void Stop()
	{}
}
