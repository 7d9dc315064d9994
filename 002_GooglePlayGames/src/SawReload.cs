/*
 * Makes the saw visible again by re-enabling its renderer.
 */
using UnityEngine;

public class SawReload : UnitAnimationClip
{
	public GameObject saw;
	
	public override void Play()
	{
		saw.renderer.enabled = true;
	}
	
	public override void Stop()
	{}
}
