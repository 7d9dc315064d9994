/*
 * Clones itself as active at a given pose, and destroys the clone's object on Remove.
 */
using UnityEngine;

public class Trail: AObject {

	public Trail Instantiate(Vector3 position, Quaternion rotation) {
		GameObject clone = (GameObject)Instantiate(gameObject, position, rotation);
		clone.active = true;
		return clone.GetComponent<Trail>();
	}

	public void Remove() {
		Destroy(gameObject);
	}
}
