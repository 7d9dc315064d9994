// Stand-in for Unity's engine (UnityEngine): screen-space text; draws nothing, keeps its text.
namespace UnityEngine {

	public sealed class GUIText : GUIElement {

		public string text { get; set; }
	}
}
