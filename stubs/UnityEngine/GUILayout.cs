// Stand-in for Unity's engine (UnityEngine): immediate-mode GUI with automatic layout; draws nothing.
namespace UnityEngine {

	public static class GUILayout {

		public static void Label(string text, params GUILayoutOption[] options) {
		}
	}
}
