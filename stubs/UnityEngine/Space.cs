// Stand-in for Unity's engine (UnityEngine): the space a Transform rotation is given in.
namespace UnityEngine {

	public enum Space {
		World = 0,
		Self = 1
	}
}
