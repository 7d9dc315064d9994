// Stand-in for Unity's engine (UnityEngine): the renderer of a MeshFilter's mesh.
namespace UnityEngine {

	/// <summary>
	/// Draws nothing; everything is on Renderer.
	/// </summary>
	public class MeshRenderer : Renderer {
	}
}
