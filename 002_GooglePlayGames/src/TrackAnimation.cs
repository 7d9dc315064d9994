/*
 * Scrolls the track texture offset by velocity per second while playing and visible; Play starts
 * the audio only if it is silent, and Stop silences it.
 */
using UnityEngine;

public class TrackAnimation : UnitAnimationClip
{
	public MeshRenderer meshRenderer;
	public AudioSource audioSource;
	
	// Wheel animation velocity
	public Vector2 velocity = Vector2.right;
	
	private bool isPlaying;
	
	private void FixedUpdate()
	{
		if( isPlaying && meshRenderer.isVisible )
			meshRenderer.material.mainTextureOffset += velocity * Time.deltaTime;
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
