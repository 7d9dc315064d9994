/*
 * Plays "Open" when enabled, "Fire" on Play, and stops every clip of the mesh animation on Stop.
 */
using UnityEngine;

public class MachingunAnimation : UnitAnimationClip {

    public Animation meshAnimation;

    void OnEnable () {
        meshAnimation.Play("Open");
    }

	public override void Play () {
        meshAnimation.Play("Fire");
	}
	
	public override void Stop()
    {
        meshAnimation.Stop();
    }
}
