/*
 * Spawns a track effect parented to this object and shows it only while the mesh renderer is
 * visible.
 */
using UnityEngine;

public class UnitTrack: AObject {

	const int TICK = 10;

	public Effect trackPrefab;
	public MeshRenderer meshRenderer;

	Effect track;

	void Start() {
		track = trackPrefab.Instantiate(position, rotation);
		track.parent = goTransform;
	}

	void FixedUpdate() {
		if (GetTick(TICK))
			track.show = meshRenderer.isVisible;
	}
}
