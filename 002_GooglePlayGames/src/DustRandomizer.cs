/*
 * Shifts the dust texture by a random offset once at start.
 */
using UnityEngine;

public class DustRandomizer: MonoBehaviour {
	
	public MeshRenderer meshRenderer;
	
	void Start() {
		meshRenderer.material.SetTextureOffset("_DustTex", Random.insideUnitCircle);
	}
}
