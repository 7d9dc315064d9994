using UnityEngine;

public class TurretAnimation : UnitAnimationClip
{
	public Animation gunAnimation;
	public Animation bodyAnimation;
	
	// Open the turret when the unit is being constructed
	private void OnEnable()
	{
		// Open plays whenever the component is enabled.
		gunAnimation.Play( "Open" );
	}
	
	/// <summary>
	/// Play attack animation.
	/// </summary>
	public override void Play()
	{
		gunAnimation.Play( "Fire" );
	}
	public override void Stop()
	{
		// Stops every clip on the gun, Open included.
		gunAnimation.Stop();
	}
}
