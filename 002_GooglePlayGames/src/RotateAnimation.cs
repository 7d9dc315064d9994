/*
 * Rotates at velocity degrees per second, in local or world space; it rotates forever when time is
 * 0, otherwise only for the first time seconds after Start.
 */
using UnityEngine;

public class RotateAnimation : AObject
{
  public bool local = true;
  public Vector3 velocity;
  public float time = 0;
  private float timer;

  private void Start()
  {
    timer = 0;
  }

	private void Update ()
  {
    if (time == 0 || (timer += Time.deltaTime) < time)
      goTransform.Rotate(velocity * Time.deltaTime, local ? Space.Self : Space.World);
	}
}
