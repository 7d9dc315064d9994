// Stand-in for Unity's engine (UnityEngine): a layout option passed to GUILayout calls.
namespace UnityEngine {

	/// <summary>
	/// Only appears as the params type of GUILayout.Label; none are ever made.
	/// </summary>
	public sealed class GUILayoutOption {

		private GUILayoutOption() {
		}
	}
}
