// Stand-in for Unity's engine (UnityEngine): device languages, the two the game localises (Unity's values).
namespace UnityEngine {

	public enum SystemLanguage {
		English = 10,
		Russian = 30
	}
}
