/*
 * On screens matching the iPad aspect, sets the camera's orthographic size to the configured
 * value.
 */
using UnityEngine;

public class OrthographicSizePlatformSwitcher : PlatformSwitcher {
	public Camera element;
	public float orthographicSize;
	
	public override void RunOnIPadDevice() {
		element.orthographicSize = orthographicSize;
	}
}
