/*
 * Blends the named clip, "Drop" by default, into the mesh animation on Play; Stop does nothing.
 */
using UnityEngine;

public class DropAnimation : UnitAnimationClip {

    public Animation meshAnimation;
	public string clip = "Drop";
	
	public override void Play () {
	    meshAnimation.Blend(clip);
	}
	
	public override void Stop () {
	}
}
