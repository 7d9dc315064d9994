// Stand-in for Unity's engine (UnityEngine): the platforms the game tells apart (Unity's values).
namespace UnityEngine {

	public enum RuntimePlatform {
		OSXEditor = 0,
		IPhonePlayer = 8,
		Android = 11
	}
}
