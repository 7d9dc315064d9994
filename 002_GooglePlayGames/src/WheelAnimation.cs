/*
 * Rotates each wheel by velocity degrees per second while playing and visible; Play starts the
 * audio only if it is silent, and Stop silences it and halts rotation.
 */
using UnityEngine;

public class WheelAnimation : UnitAnimationClip
{
	public MeshRenderer meshRenderer;
	public AudioSource audioSource;
	public Transform[] wheels;
	public Vector3 velocity;
	private bool isPlaying;
	
	private void FixedUpdate()
	{
		if( isPlaying && meshRenderer.isVisible )
		{
			float deltaTime = Time.deltaTime;
			foreach( Transform wheel in wheels )
				wheel.Rotate( velocity * deltaTime );
		}
	}
	
	public override void Play()
	{
		if( !audioSource.isPlaying )
			audioSource.Play();
		isPlaying = true;
	}
	
	public override void Stop()
	{
		audioSource.Stop();
		isPlaying = false;
	}
}
