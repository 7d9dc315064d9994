/*
 * Holds prefab references to two loading elements and hands them out through events, so listeners
 * decide when and where to instantiate them.
 */
using UnityEngine;
using System;

public class ElementLoader : MonoBehaviour {
	public LoadingElement componentManager;
	public LoadingElement objectSpawner;
	public event Action<ElementLoader, LoadingElement> onObjectSpawnerLoaded, onComponentManagerLoaded;
	
	public static ElementLoader Find() {
		// Loads the prefab from a Resources folder; the returned component lives on that asset,
		// not on a scene instance.
		GameObject prefab = Resources.Load("ElementLoader") as GameObject;
		
		return (prefab != null) ? prefab.GetComponent<ElementLoader>() : null;
	}
	
	public void LoadObjectSpawner() {
		// The event is raised synchronously, and the null check skips the call when nobody is
		// subscribed.
		if (onObjectSpawnerLoaded != null) {
			onObjectSpawnerLoaded(this, objectSpawner);
		}
	}
	
	public void LoadComponentManager() {
		if (onComponentManagerLoaded != null) {
			onComponentManagerLoaded(this, componentManager);
		}
	}
}
