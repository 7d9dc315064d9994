using UnityEngine;

/// <summary>
/// Owns the mesh of a UI view: a quad of size UI units centred on the object, made when the object
/// wakes if the filter has none, and an alpha applied through the vertex colours.
/// </summary>
[RequireComponent(typeof(MeshFilter))]
public class MeshEditor : MonoBehaviour {

	public Vector2 quadSize = new Vector2(64, 64);

	float alphaValue = 1.0f;
	MeshFilter meshFilterCache;

	protected MeshFilter meshFilter {
		get {
			if (meshFilterCache == null) {
				meshFilterCache = GetComponent<MeshFilter>();
			}
			return meshFilterCache;
		}
	}

	protected Mesh sharedMesh {
		get { return meshFilter.sharedMesh; }
	}

	/// <summary>
	/// Every vertex gets white with this alpha.
	/// </summary>
	public float alpha {
		get {
			return alphaValue;
		}
		set {
			alphaValue = value;
			Color[] colors = new Color[sharedMesh.vertices.Length];
			for (int i = 0; i < colors.Length; i++) {
				colors[i] = new Color(1, 1, 1, value);
			}
			sharedMesh.colors = colors;
		}
	}

	public virtual Vector2 size {
		get {
			return quadSize;
		}
		set {
			quadSize = value;
			sharedMesh.vertices = QuadVertices(value);
			sharedMesh.RecalculateBounds();
		}
	}

	void Awake () {
		RebuildMesh();
	}

	/// <summary>
	/// Makes the quad when the filter has no mesh; an existing mesh is kept.
	/// </summary>
	protected virtual void RebuildMesh () {
		if (meshFilter.sharedMesh == null) {
			Mesh mesh = new Mesh();
			mesh.vertices = QuadVertices(quadSize);
			mesh.uv = new Vector2[] { new Vector2(0, 0), new Vector2(0, 1), new Vector2(1, 1), new Vector2(1, 0) };
			// Clockwise as seen from the UI camera.
			mesh.triangles = new int[] { 0, 1, 2, 0, 2, 3 };
			mesh.RecalculateBounds();
			meshFilter.sharedMesh = mesh;
		}
	}

	static Vector3[] QuadVertices (Vector2 size) {
		float x = size.x / 2.0f;
		float y = size.y / 2.0f;
		return new Vector3[] { new Vector3(-x, -y, 0), new Vector3(-x, y, 0), new Vector3(x, y, 0), new Vector3(x, -y, 0) };
	}
}
