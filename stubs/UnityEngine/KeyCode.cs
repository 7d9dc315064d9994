// Stand-in for Unity's engine (UnityEngine): the keys the game reads (Unity's values).
namespace UnityEngine {

	public enum KeyCode {
		Escape = 27,
		F = 102,
		H = 104,
		W = 119
	}
}
