/*
 * Plays a rows-by-cols sprite sheet on this renderer's material by shifting the texture offset one
 * frame at a time, at speed frames per second.
 */
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class UVAnimation : AObject
{
  public bool randomFisrtFrame = false;
  public int rows = 4;
  public int cols = 8;
  public float speed = 4f;

  private int frameIndex = 0;
  private float timer = 0;
  private Material material;

  private void Start()
  {
    material = renderer.material;
    if (randomFisrtFrame)
    {
      frameIndex = Random.Range(0, rows * cols);
    }
    SetFrame(frameIndex);
  }

  private void FixedUpdate()
  {
    timer += Time.deltaTime;
    // Inside FixedUpdate, Time.deltaTime is the fixed step; at speed 4 each frame lasts about 0.25
    // s, and the index wraps after rows*cols frames.
    if (timer > 1f / speed)
    {
      timer = 0f;
      frameIndex = (frameIndex + 1) % (rows * cols);
      SetFrame(frameIndex);
    }
  }

  private void SetFrame(int frameIndex)
  {
    float frameWidth = 1f / cols;
    float frameHeight = 1f / rows;
    // For example, frame 10 with 8 cols and 4 rows gives row 1 and col 2, so offset (0.25, 0.25)
    // and scale (0.125, 0.25).
    int row = frameIndex / cols;
    int col = frameIndex - row * cols;
    material.mainTextureOffset = new Vector2(frameWidth * col, frameHeight * row);
    material.mainTextureScale = new Vector2(frameWidth, frameHeight);
  }

  [ContextMenu("Set Default Frame")]
  private void SetDefaultFrame()
  {
    material = renderer.material;
    SetFrame(0);
  }
}
