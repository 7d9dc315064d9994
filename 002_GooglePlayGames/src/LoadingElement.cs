/*
 * Clones its own GameObject and reports, through an event, when a clone has started running in the
 * scene.
 */
using UnityEngine;
using System;

public class LoadingElement : MonoBehaviour {
	public event Action<LoadingElement> onLoadedIntoScene;
	
	/// <summary>
	/// Start runs after the frame in which the clone was created, so handlers attached right after
	/// Instantiate still get this call.
	/// </summary>
	private void Start() {
		if (onLoadedIntoScene != null) onLoadedIntoScene(this);
	}
	
	public LoadingElement Instantiate (Vector3 position, Quaternion rotation) {
		GameObject clone = (GameObject)Instantiate(gameObject, position, rotation);
		// Restores the source name, dropping the suffix Unity adds to clones.
		clone.name = gameObject.name;
		return clone.GetComponent<LoadingElement>();
	}
}
