/*
 * Plays or stops optional animation clips for move, fire, reload and explosion; each call does
 * nothing when its clip is not assigned.
 */
using UnityEngine;

public class UnitView: AObject {
	
	public UnitAnimationClip moveAnimClip;
	public UnitAnimationClip fireAnimClip;
	public UnitAnimationClip explosionAnimClip;
	public UnitAnimationClip reloadAminClip;
	
	public void Move() {
		if (moveAnimClip != null)
			moveAnimClip.Play();
	}
	
	public void Stop() {
		if (moveAnimClip != null)
			moveAnimClip.Stop();
	}

	public void Fire() {
		if (fireAnimClip != null)
			fireAnimClip.Play();
	}

	/// <summary>
	/// Only move and fire have stop calls; the reload and explosion clips are only ever started.
	/// </summary>
	public void StopFire() {
		if (fireAnimClip != null)
			fireAnimClip.Stop();
	}

	public void Reload() {
		if (reloadAminClip != null)
			reloadAminClip.Play();
	}
	
	public void Explosion() {
		if (explosionAnimClip != null)
			explosionAnimClip.Play();
	}
}
