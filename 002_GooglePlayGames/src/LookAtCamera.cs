/*
 * Turns this object toward the main camera every frame, using the camera transform cached in
 * Start.
 */
using UnityEngine;

public class LookAtCamera : AObject
{
	private Transform mainCamera;

	private void Start ()
  {
    mainCamera = Camera.mainCamera.transform;
	}

	private void Update ()
  {
    goTransform.LookAt(mainCamera);
	}
}
