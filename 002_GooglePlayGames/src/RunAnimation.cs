/*
 * Keeps each Animation cycling between Idle and Run: Start plays Idle, FixedUpdate restarts the
 * clip matching isRunning whenever one has stopped, and Play or Stop switch only animations that
 * are playing the other clip before flipping the flag.
 */
using UnityEngine;

public class RunAnimation : UnitAnimationClip
{
	private const string IDLE = "Idle";
	private const string RUN = "Run";
	
	public Animation[] animations;
	private bool isRunning;
	
	private void Start()
	{
		Idle();
	}
	
	private void FixedUpdate()
	{
		foreach (Animation animation in animations) {
			if( !animation.isPlaying )
				animation.Play( isRunning ? RUN : IDLE );
		}
	}
	
	public override void Play()
	{
		if( !isRunning )
		{
			foreach (Animation animation in animations) {
				// Animations playing something other than Idle are left alone and pick up Run from
				// FixedUpdate once they finish.
				if( animation.isPlaying && animation.IsPlaying( IDLE ) )
					animation.Play( RUN );
			}
			isRunning = true;
		}
	}
	
	public override void Stop()
	{
		if( isRunning )
		{
			foreach (Animation animation in animations) {
				if( animation.isPlaying && animation.IsPlaying( RUN ) )
					animation.Play( IDLE );
			}
			isRunning = false;
		}
	}
	
	/// <summary>
	/// Start the idle animation and let
	/// the FixedUpdate handle the animation.
	/// </summary>
	private void Idle()
	{
		foreach (Animation animation in animations) {
			animation.Play( IDLE );
		}
	}
}
