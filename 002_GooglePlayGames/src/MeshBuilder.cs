using UnityEngine;

/// <summary>
/// Builds meshes in code.
/// </summary>
public static class MeshBuilder {

	/// <summary>
	/// First and last vertex (both included) of the left half of the circle progress plane; its
	/// uv1 are the ones rotated to fill that half.
	/// </summary>
	public const int CIRCLE_BAR_LAYER_1_LEFT_START = 0;
	public const int CIRCLE_BAR_LAYER_1_LEFT_END = 3;

	/// <summary>
	/// First and last vertex (both included) of the right half.
	/// </summary>
	public const int CIRCLE_BAR_LAYER_1_RIGHT_START = 4;
	public const int CIRCLE_BAR_LAYER_1_RIGHT_END = 7;

	/// <summary>
	/// A 1 x 1 plane in x and y, centred on the origin, made of two quads split at x = 0 so each
	/// half has its own vertices. Vertices 0,1 and 6,7 are the outer columns, 2,3 and 4,5 the inner
	/// ones; uv and uv1 both map the whole texture over the plane.
	/// </summary>
	public static Mesh CreateCircleProgressPlane() {
		Vector3[] vertices = new Vector3[] {
			new Vector3(-0.5f, -0.5f, 0), new Vector3(-0.5f, 0.5f, 0),
			new Vector3(0, 0.5f, 0), new Vector3(0, -0.5f, 0),
			new Vector3(0, -0.5f, 0), new Vector3(0, 0.5f, 0),
			new Vector3(0.5f, 0.5f, 0), new Vector3(0.5f, -0.5f, 0)
		};

		Vector2[] uv = new Vector2[vertices.Length];
		for (int i = 0; i < vertices.Length; i++)
			uv[i] = new Vector2(vertices[i].x + 0.5f, vertices[i].y + 0.5f);

		Mesh mesh = new Mesh();
		mesh.vertices = vertices;
		mesh.uv = uv;
		mesh.uv1 = (Vector2[])uv.Clone();
		// Clockwise as seen from the camera, so both quads face it.
		mesh.triangles = new int[] { 0, 1, 2, 0, 2, 3, 4, 5, 6, 4, 6, 7 };
		mesh.RecalculateNormals();
		mesh.RecalculateBounds();
		return mesh;
	}
}
