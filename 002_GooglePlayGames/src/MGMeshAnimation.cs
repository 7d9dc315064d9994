/*
 * Play starts the mesh's "Fire" clip and plays audioClip once, without looping, on the
 * AudioSource; Stop does nothing.
 */
using UnityEngine;

public class MGMeshAnimation : UnitAnimationClip {
	
	public Animation meshAnimation;
	
	public AudioSource audioSource;
	public AudioClip audioClip;

	public override void Play ()
	{
		meshAnimation.Play("Fire");
		
		audioSource.clip = audioClip;
        audioSource.loop = false;
        audioSource.Play();
    }

    public override void Stop()
    {
	}
}
