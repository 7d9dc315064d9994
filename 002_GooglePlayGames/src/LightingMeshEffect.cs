/*
 * Builds a ribbon mesh of paired vertices along the forward axis and makes it wave sideways every
 * physics step. GenerateMesh creates the vertex, color and UV buffers once. UpdateMesh rewrites
 * the shared vertices array in place and assigns it back to the mesh.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
public class LightingMeshEffect : AObject
{
	private Mesh mesh;

	private Vector3[] vertices;

	private Color[] colors;

	private float timer;

	public float length = 10f;

	public float width = 1f;

	public int segments = 10;

	public float speed = 2f;

	public float shiftLength = 1f;

	public float shiftDelta = 1f;

	private void Start()
	{
		MeshFilter meshFilter = base.GetComponent<MeshFilter>();
		this.mesh = this.GenerateMesh();
		meshFilter.mesh = this.mesh;
	}

	private void FixedUpdate()
	{
		this.UpdateMesh(Time.deltaTime, this.length);
	}

	private Mesh GenerateMesh()
	{
		Mesh mesh = new Mesh();
		// With length 10 and 10 segments, rows sit 1 unit apart at z = 0 to 9; row i keeps its
		// left vertex at index 2i and its right vertex at 2i+1.
		float segmentLength = this.length / (float)this.segments;
		this.vertices = new Vector3[this.segments * 2];
		this.colors = new Color[this.segments * 2];
		Vector2[] uvs = new Vector2[this.segments * 2];
		for (int i = 0; i < this.segments; i++)
		{
			int index = i * 2;
			Vector3 center = Vector3.forward * (float)i * segmentLength;
			this.vertices[index] = center + Vector3.left * this.width / 2f;
			this.vertices[index + 1] = center + Vector3.right * this.width / 2f;
			// u grows with the row index from 0 toward 1, and v runs from 0 on the left edge to 1
			// on the right.
			Vector2 uvOffset = Vector2.right * (float)i * 1f / (float)this.segments;
			uvs[index] = Vector2.zero + uvOffset;
			uvs[index + 1] = Vector2.up + uvOffset;
			this.colors[index] = Color.white;
			this.colors[index + 1] = Color.white;
		}
		// Each gap between neighbouring rows gets two triangles, so 10 segments give 9 quads and
		// 54 indices.
		int[] triangles = new int[(this.segments - 1) * 2 * 3];
		for (int j = 0; j < triangles.Length / 6; j++)
		{
			triangles[j * 6] = j * 2;
			triangles[j * 6 + 1] = j * 2 + 2;
			triangles[j * 6 + 2] = j * 2 + 1;
			triangles[j * 6 + 3] = j * 2 + 2;
			triangles[j * 6 + 4] = j * 2 + 3;
			triangles[j * 6 + 5] = j * 2 + 1;
		}
		mesh.vertices = this.vertices;
		mesh.uv = uvs;
		mesh.triangles = triangles;
		mesh.normals = new Vector3[this.vertices.Length];
		mesh.colors = this.colors;
		mesh.RecalculateNormals();
		return mesh;
	}

	private void UpdateMesh(float deltaTime, float length)
	{
		this.timer += deltaTime;
		float segmentLength = length / (float)this.segments;
		// Row 0 is skipped, so the ribbon's base stays fixed while the later rows sway.
		for (int i = 1; i < this.segments; i++)
		{
			int index = i * 2;
			Vector3 center = Vector3.forward * (float)i * segmentLength;
			// Each row's offset is a cosine of its index plus elapsed time, so neighbouring rows
			// are out of phase and the wave travels along the ribbon; shiftLength sets the
			// amplitude.
			Vector3 shift = Mathf.Cos((float)i * 3.14f * this.shiftDelta + this.timer * this.speed) * Vector3.right * this.shiftLength;
			this.vertices[index] = center + Vector3.left * this.width / 2f + shift;
			this.vertices[index + 1] = center + Vector3.right * this.width / 2f + shift;
		}
		this.mesh.vertices = this.vertices;
	}
}
