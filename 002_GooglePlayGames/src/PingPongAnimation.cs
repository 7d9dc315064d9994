/*
 * Moves the object back and forth along direction, between offset and offset plus distance, but
 * only while it is rendered unless alwaysAnimate is set.
 */
using UnityEngine;

public class PingPongAnimation : AObject
{
  public bool alwaysAnimate = false;
  private float timer = 0;
  public float distance = 1f;
  public float speed = 1f;
  public Vector3 direction = Vector3.up;
  public Vector3 offset = Vector3.zero;

  private void Start()
  {
    // A zero offset means the starting local position is used as the base.
    if (offset == Vector3.zero)
    {
      offset = localPosition;
    }
  }

	private void Update ()
  {
    if (!alwaysAnimate &&
        !gameObject.renderer.isVisible)
      return;

    timer += Time.deltaTime;
    // For example, with speed 1 and distance 1, timer 1.5 gives a step of 0.5 on the way back.
    float stepPassed = Mathf.PingPong(timer * speed, distance);
    localPosition = direction * stepPassed + offset;
	}
}
