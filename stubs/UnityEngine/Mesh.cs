// Stand-in for Unity's engine (UnityEngine): a mesh, keeping its vertex data.
using System;

namespace UnityEngine {

	/// <summary>
	/// Vertex arrays, kept but not drawn. As in Unity, the array properties hand out and take copies:
	/// change a returned array and assign it back. An array never set reads as empty.
	/// </summary>
	public sealed class Mesh : Object {

		private Vector3[] vertexArray = new Vector3[0];
		private Vector3[] normalArray = new Vector3[0];
		private Vector2[] uvArray = new Vector2[0];
		private Vector2[] uv1Array = new Vector2[0];
		private Color[] colorArray = new Color[0];
		private int[] triangleArray = new int[0];

		/// <summary>
		/// The filter this mesh is the own copy of (see MeshFilter.mesh).
		/// </summary>
		internal MeshFilter owner;

		public Mesh() {
		}

		/// <summary>
		/// A copy with the same data, for MeshFilter.mesh.
		/// </summary>
		internal Mesh(Mesh source) {
			name = source.name;
			vertexArray = source.vertexArray;
			normalArray = source.normalArray;
			uvArray = source.uvArray;
			uv1Array = source.uv1Array;
			colorArray = source.colorArray;
			triangleArray = source.triangleArray;
		}

		public Vector3[] vertices {
			get { return (Vector3[])vertexArray.Clone(); }
			set { vertexArray = (Vector3[])value.Clone(); }
		}

		public Vector3[] normals {
			get { return (Vector3[])normalArray.Clone(); }
			set { normalArray = (Vector3[])value.Clone(); }
		}

		public Vector2[] uv {
			get { return (Vector2[])uvArray.Clone(); }
			set { uvArray = (Vector2[])value.Clone(); }
		}

		/// <summary>
		/// The second UV set (Unity 4 name).
		/// </summary>
		public Vector2[] uv1 {
			get { return (Vector2[])uv1Array.Clone(); }
			set { uv1Array = (Vector2[])value.Clone(); }
		}

		public Color[] colors {
			get { return (Color[])colorArray.Clone(); }
			set { colorArray = (Color[])value.Clone(); }
		}

		/// <summary>
		/// Vertex indices, three per triangle, clockwise seen from the front.
		/// </summary>
		public int[] triangles {
			get { return (int[])triangleArray.Clone(); }
			set { triangleArray = (int[])value.Clone(); }
		}

		/// <summary>
		/// Bounds are not modelled (nothing reads them), so there is nothing to recalculate.
		/// </summary>
		public void RecalculateBounds() {
		}

		/// <summary>
		/// Each vertex normal becomes the normalised sum of the normals of the triangles using it,
		/// weighted by their areas.
		/// </summary>
		public void RecalculateNormals() {
			Vector3[] result = new Vector3[vertexArray.Length];
			for (int i = 0; i + 2 < triangleArray.Length; i += 3) {
				int a = triangleArray[i], b = triangleArray[i + 1], c = triangleArray[i + 2];
				// Points to the side from which a, b, c run clockwise (Unity's front face).
				Vector3 face = Vector3.Cross(vertexArray[b] - vertexArray[a], vertexArray[c] - vertexArray[a]);
				result[a] += face;
				result[b] += face;
				result[c] += face;
			}
			for (int i = 0; i < result.Length; i++)
				result[i] = result[i].normalized;
			normalArray = result;
		}
	}
}
