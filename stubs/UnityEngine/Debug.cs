// Stand-in for Unity's engine (UnityEngine): the log, written to the console.
namespace UnityEngine {

	/// <summary>
	/// Log and LogWarning go to standard output, LogError to standard error.
	/// </summary>
	public static class Debug {

		public static void Log(object message) {
			System.Console.WriteLine(Text(message));
		}

		public static void LogWarning(object message) {
			System.Console.WriteLine("Warning: " + Text(message));
		}

		public static void LogError(object message) {
			System.Console.Error.WriteLine("Error: " + Text(message));
		}

		/// <summary>
		/// Nothing is drawn.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) {
		}

		private static string Text(object message) {
			return message == null ? "Null" : message.ToString();
		}
	}
}
