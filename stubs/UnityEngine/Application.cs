// Stand-in for Unity's engine (UnityEngine): the running player: level loads, platform, quitting.
namespace UnityEngine {

	/// <summary>
	/// The player as an Android device. Level loads are carried out at the end of the frame by the
	/// frame loop, which asks Engine.sceneLoader to create the level's objects; levels are named by
	/// Engine.levelNames (build order).
	/// </summary>
	public static class Application {

		internal static int currentLevel;
		internal static string currentLevelName = "";
		private static int frameRate = -1;

		/// <summary>
		/// Build index of the last level loaded non-additively.
		/// </summary>
		public static int loadedLevel {
			get { return currentLevel; }
		}

		public static string loadedLevelName {
			get { return currentLevelName; }
		}

		/// <summary>
		/// Destroys every object not kept by DontDestroyOnLoad, then loads the level (end of frame).
		/// </summary>
		public static void LoadLevel(int index) {
			Engine.RequestLoad(index, false);
		}

		public static AsyncOperation LoadLevelAsync(int index) {
			return Engine.RequestLoad(index, false);
		}

		public static AsyncOperation LoadLevelAsync(string levelName) {
			return Engine.RequestLoad(levelName, false);
		}

		/// <summary>
		/// Adds the level's objects to the current ones (end of frame); loadedLevel stays.
		/// </summary>
		public static void LoadLevelAdditive(int index) {
			Engine.RequestLoad(index, true);
		}

		public static void LoadLevelAdditive(string levelName) {
			Engine.RequestLoad(levelName, true);
		}

		/// <summary>
		/// Nothing is opened: the address is logged as "OpenURL: &lt;url&gt;".
		/// </summary>
		public static void OpenURL(string url) {
			Debug.Log("OpenURL: " + url);
		}

		/// <summary>
		/// Asks the host loop to end (Engine.quitRequested).
		/// </summary>
		public static void Quit() {
			Engine.quitRequested = true;
		}

		public static RuntimePlatform platform {
			get { return RuntimePlatform.Android; }
		}

		public static bool isEditor {
			get { return false; }
		}

		public static SystemLanguage systemLanguage {
			get { return Engine.systemLanguage; }
		}

		/// <summary>
		/// As the driver sets it: a local network connection by default.
		/// </summary>
		public static NetworkReachability internetReachability {
			get { return Engine.internetReachability; }
		}

		/// <summary>
		/// Kept only: the loop steps as fast as it is driven.
		/// </summary>
		public static int targetFrameRate {
			get { return frameRate; }
			set { frameRate = value; }
		}

		internal static void Reset() {
			currentLevel = 0;
			currentLevelName = "";
			frameRate = -1;
		}
	}
}
