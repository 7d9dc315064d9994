/*
 * Holds the emitter, color component and blink duration that subclasses such as TargetBlinking
 * drive.
 */
using UnityEngine;

public class ObjectBlinking : MonoBehaviour
{
  public GeometryEmitter emitter;
  public GEColorComponent colorComponent;
  public float blinkTime = 0.15f;
}
