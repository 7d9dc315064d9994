// Stand-in for Unity's engine (UnityEngine): the base of engine-owned handles such as AnimationState.
namespace UnityEngine {

	/// <summary>
	/// A handle the engine owns (Unity compares it to null by its native object; never done here).
	/// </summary>
	public class TrackedReference {

		internal TrackedReference() {
		}
	}
}
