using UnityEngine;

public class RocketTurretAnimation : UnitAnimationClip
{
	public MeshRenderer meshRenderer;
	public AudioSource audioSource;
	public Animation meshAnimation;
	
	// Play opening animation and reload rockets
	private void OnEnable()
	{
		// Reload is queued after Open so the turret opens before it loads.
		meshAnimation.Play( "Open" );
		meshAnimation.PlayQueued( "Reload" );
	}
	
	/// <summary>
	/// Play Reload animation if it can be seen by the camera.
	/// </summary>
	public override void Play()
	{
		// Off-screen turrets skip both sound and reload animation, so a reload is only shown while
		// visible.
		if( meshRenderer.isVisible )
		{
			audioSource.Play();
			meshAnimation.PlayQueued( "Reload" );
		}
	}
	
	public override void Stop()
	{}
}
