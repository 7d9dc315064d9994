/*
 * Spins the elements while firing and chains three sounds: Play starts the start clip and times
 * its length, FixedUpdate loops the loop clip once that time is up and the source is silent, and
 * Stop, also run on disable, plays the end clip.
 */
using UnityEngine;

public class MGRotateAnimation : UnitAnimationClip
{
	public Transform[] elements;
	public Vector3 velocity;
	public AudioSource audioSource;
	public AudioClip startClip;
	public AudioClip loopClip;
	public AudioClip endClip;
	
	private bool isPlaying;
	private float timer;
	
	private void OnDisable()
	{
		Stop();
	}
	
	private void FixedUpdate()
	{
		// only update if the minigun is firing
		if( isPlaying )
		{
			// When the start clip is finished, play the loop clip
			if( ( timer -= Time.fixedDeltaTime ) <= 0f && !audioSource.isPlaying )
			{
				audioSource.clip = loopClip;
				audioSource.loop = true;
				audioSource.Play();
			}
			
			foreach( Transform element in elements )
				element.Rotate( velocity * Time.deltaTime, Space.Self );
		}
	}
	
	public override void Play()
	{
		if( !isPlaying )
		{
			audioSource.PlayOneShot( startClip );
			timer = startClip.length;
			isPlaying = true;
		}
	}
	
	public override void Stop()
	{
		if( isPlaying )
		{
			// Halts the looping clip so only the end clip is heard.
			audioSource.Stop();
			audioSource.PlayOneShot( endClip );
			isPlaying = false;
		}
	}
}
