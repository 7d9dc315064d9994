/*
 * Loops audioClip on the given AudioSource while playing; the isPlaying flag ignores repeated Play
 * or Stop calls, and disabling the component stops the sound.
 */
using UnityEngine;

public class MGAudioOnlyAnimation : UnitAnimationClip {
    
	public AudioSource audioSource;
	public AudioClip audioClip;

    bool isPlaying = false;

    void OnDisable () {
        Stop();
    }

	public override void Play () {
        if (!isPlaying) {
            audioSource.clip = audioClip;
            audioSource.loop = true;
            audioSource.Play();
            isPlaying = true;
        }
	}

    public override void Stop () {
        if (isPlaying) {
            audioSource.Stop();
            isPlaying = false;
        }
    }
}
