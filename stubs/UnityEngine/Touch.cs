// Stand-in for Unity's engine (UnityEngine): one finger on the screen.
namespace UnityEngine {

	/// <summary>
	/// One finger's state for a frame, in screen pixels. Settable so the driver can fill Engine.touches
	/// (read-only in Unity 4).
	/// </summary>
	public struct Touch {

		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		/// <summary>
		/// Movement since the last frame.
		/// </summary>
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}
}
