/*
 * On screens matching the iPad aspect, sets element's world y to height while keeping its x and z.
 */
using UnityEngine;

public class HeightPlatformSwitcher : PlatformSwitcher {
	public Transform element;
	public float height = 16.0f;
	
	public override void RunOnIPadDevice() {
		Vector3 pos = element.position;
		pos.y = height;
		element.position = pos;
	}
}
