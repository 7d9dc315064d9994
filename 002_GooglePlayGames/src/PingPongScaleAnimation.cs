/*
 * Scales between minScale and maxScale and back again; the lerp factor rises from 0 to 1 and falls
 * back every 2/speed seconds, for example every 2 s at speed 1.
 */
using UnityEngine;

public class PingPongScaleAnimation : MonoBehaviour
{
  float timer = 0;
  public Vector3 minScale = Vector3.one;
  public Vector3 maxScale = Vector3.one * 2;
  public float time = 1f;
  public float speed = 1f;

  private void Update ()
  {
    timer += Time.deltaTime;
    transform.localScale = Vector3.Lerp(minScale, maxScale, Mathf.PingPong(timer * speed, 1f));   
	}
}
