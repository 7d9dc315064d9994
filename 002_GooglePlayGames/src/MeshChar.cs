/*
 * Builds one quad for a single glyph: four vertices centred on the origin, UVs cut from an atlas
 * rectangle, and two triangles. The kerning factor narrows the quad and its UV width together,
 * which keeps the glyph's proportions.
 */
using UnityEngine;

public class MeshChar
{
  #region Members

  public Vector3[] vertices { get; private set; }

  public Vector2[] uv { get; private set; }

  public int[] triangles { get; private set; }

  public float width { get; private set; }

  public float height { get; private set; }

  /// <summary>
  /// Set-only: adds the value to every vertex in place, so setting it twice moves the quad twice.
  /// </summary>
  public Vector3 offset
  {
    set {
      for(int i = 0; i < vertices.Length; i++)
        vertices[i]+=value;
    }
  }

  #endregion

  #region Constructor

  public MeshChar(float size, float kerning, Rect uv)
  {
    // For size 10 and kerning 0.6, width is 6, so the vertices sit at x ±3 and y ±5.
    width = size * kerning;
    height = size;

    float hw = width / 2f;
    float hh = height / 2f;

    vertices = 
    new Vector3[] {
      new Vector3(-hw, -hh, 0),
      new Vector3(-hw, hh, 0),
      new Vector3(hw, hh, 0),
      new Vector3(hw, -hh, 0)
    };

    float uvw = uv.width * kerning;
    float uvh = uv.height;
    // The narrowed UV span is centred in the cell. With uv.width 0.0625 and kerning 0.5, uvw is
    // 0.03125 and uvx moves right by 0.015625.
    float uvx = uv.x + (uv.width - uvw) / 2f;

    // uv.y is used as the top edge of the glyph, and v runs down from there by uvh.
    this.uv = 
    new Vector2[] {
      new Vector2(uvx, uv.y - uvh),
      new Vector2(uvx, uv.y),
      new Vector2(uvx + uvw, uv.y),
      new Vector2(uvx + uvw, uv.y - uvh)
    };

    // The two triangles are 0-1-2 and 2-3-0.
    triangles = new int[]{ 0, 1, 2, 2, 3, 0 };
  }

  #endregion
}
