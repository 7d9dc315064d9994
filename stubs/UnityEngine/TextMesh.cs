// Stand-in for Unity's engine (UnityEngine): 3D text; draws nothing, keeps its text.
namespace UnityEngine {

	public sealed class TextMesh : Component {

		public string text { get; set; }
	}
}
