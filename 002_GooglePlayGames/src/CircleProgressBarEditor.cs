/*
 * Sizes an eight-vertex mesh and rotates UV ranges of its uv1 channel. The size getter returns the
 * stored sizeSource, and the setter writes that size into the mesh vertices. RebuildMesh creates
 * the mesh through MeshBuilder when the filter has none, then applies the stored size. The rotate
 * methods turn uv1 around uvCenter, each over a vertex range named by MeshBuilder constants.
 */
using UnityEngine;

public class CircleProgressBarEditor: MeshEditor
{
  public Vector2 sizeSource = new Vector2(64, 64);
  public Rect uvSource = new Rect(0, 0, 1, 1);

  public override Vector2 size
  {
    get
    {
      return sizeSource;
    }

    set
    {
      UpdateSize(value);
    }
  }

  public Vector2 uvCenter = new Vector2(0.5f, 0.5f);

  public void RotateLeftUV1(float angle)
  {
    sharedMesh.uv1 = UVRotate.RotateUVArowndQuat(uvCenter, sharedMesh.uv1, angle, MeshBuilder.CIRCLE_BAR_LAYER_1_LEFT_START, MeshBuilder.CIRCLE_BAR_LAYER_1_LEFT_END);
  }

  public void RotateRightUV1(float angle)
  {
    sharedMesh.uv1 = UVRotate.RotateUVArowndQuat(uvCenter, sharedMesh.uv1, angle, MeshBuilder.CIRCLE_BAR_LAYER_1_RIGHT_START, MeshBuilder.CIRCLE_BAR_LAYER_1_RIGHT_END);
  }

  void UpdateSize(Vector2 newSize)
  {
    sizeSource = newSize;

    var vertices = sharedMesh.vertices;

    // Only an eight-vertex mesh is reshaped; for any other mesh the new size is stored but the
    // vertices stay as they are.
    if (vertices.Length == 8)
    {
      // Vertices 0 and 1 form the left edge and 6 and 7 the right edge; 2 to 5 keep their x. A
      // size of 64x64 puts the edges at -32 and 32.
      vertices[0].x = vertices[1].x = -newSize.x / 2f;
      vertices[6].x = vertices[7].x = newSize.x / 2f;

      // Vertices 0, 3, 4 and 7 form the bottom and 1, 2, 5 and 6 the top, so every vertex is moved
      // vertically.
      vertices[0].y = vertices[3].y = vertices[4].y = vertices[7].y = -newSize.y / 2f;
      vertices[1].y = vertices[2].y = vertices[5].y = vertices[6].y = newSize.y / 2f;

      sharedMesh.vertices = vertices;

      // Bounds are recomputed so that culling matches the new extents.
      sharedMesh.RecalculateBounds();
    }
  }
  protected override void RebuildMesh()
  {
    if (meshFilter.sharedMesh == null)
    {
      meshFilter.sharedMesh = MeshBuilder.CreateCircleProgressPlane();

      // The freshly built mesh has the builder's own extents, so the stored size is applied right
      // away.
      UpdateSize(sizeSource);
    }
  }
}
