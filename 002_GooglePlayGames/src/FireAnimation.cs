/*
 * Rewinds the mesh animation whenever the object is enabled and plays its default clip on Play;
 * Stop does nothing.
 */
using UnityEngine;

public class FireAnimation : UnitAnimationClip {

    public Animation meshAnimation;

    void OnEnable () {
        meshAnimation.Rewind();
    }

	public override void Play () {
        meshAnimation.Play();
	}
	
	public override void Stop () {
	}
}
