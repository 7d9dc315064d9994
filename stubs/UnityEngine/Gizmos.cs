// Stand-in for Unity's engine (UnityEngine): editor gizmo drawing; draws nothing, keeps the colour.
namespace UnityEngine {

	/// <summary>
	/// Gizmos only show in the Unity editor, so every draw call does nothing.
	/// </summary>
	public static class Gizmos {

		private static Color current = Color.white;

		public static Color color {
			get { return current; }
			set { current = value; }
		}

		public static void DrawLine(Vector3 from, Vector3 to) {
		}

		public static void DrawSphere(Vector3 center, float radius) {
		}

		public static void DrawWireSphere(Vector3 center, float radius) {
		}

		public static void DrawCube(Vector3 center, Vector3 size) {
		}

		public static void DrawWireCube(Vector3 center, Vector3 size) {
		}
	}
}
