/*
 * Carries one pointer event in UI terms: an id, the world ray used for hit tests, the phase, and
 * the screen position and delta.
 */
using UnityEngine;

public struct UITouch
{
  public int id;
  public Ray ray;
  public TouchPhase phase;
  public Vector2 screenPosition;
  public Vector2 deltaPosition;

  public UITouch(int id, Ray ray, TouchPhase phase, Vector2 screenPosition, Vector2 deltaPosition)
  {
    this.id = id;
    this.ray = ray;
    this.phase = phase;
    this.screenPosition = screenPosition;
    this.deltaPosition = deltaPosition;
  }

  /// <summary>
  /// Copies fingerId, phase, position and deltaPosition from a Unity Touch.
  /// </summary>
  public UITouch(Ray ray, Touch touch):
    this(touch.fingerId, ray, touch.phase, touch.position, touch.deltaPosition)
  {}

  /// <summary>
  /// For events that have no screen data; both vectors become zero.
  /// </summary>
  public UITouch(int id, Ray ray, TouchPhase phase):
    this(id, ray, phase, Vector2.zero, Vector2.zero)
  {}
}
