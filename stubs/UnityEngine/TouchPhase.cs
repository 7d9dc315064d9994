// Stand-in for Unity's engine (UnityEngine): the phases of a touch.
namespace UnityEngine {

	public enum TouchPhase {
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}
}
