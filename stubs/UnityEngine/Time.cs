// Stand-in for Unity's engine (UnityEngine): the clock of the frame loop.
namespace UnityEngine {

	/// <summary>
	/// Time as the frame loop (Engine.Step) advances it: a fixed step per frame, game time scaled by
	/// timeScale, real time not.
	/// </summary>
	public static class Time {

		internal static double gameTime;
		internal static double unscaledTime;
		internal static double levelLoadTime;
		internal static int frames;
		internal static bool inFixedUpdate;
		private static float scale = 1f;

		/// <summary>
		/// Game time since start (scaled).
		/// </summary>
		public static float time {
			get { return (float)gameTime; }
		}

		/// <summary>
		/// The frame's step times timeScale; inside FixedUpdate the fixed step.
		/// </summary>
		public static float deltaTime {
			get { return inFixedUpdate ? Engine.frameStep : Engine.frameStep * scale; }
		}

		public static float fixedDeltaTime {
			get { return Engine.frameStep; }
		}

		/// <summary>
		/// 0 pauses game time, FixedUpdate and Invoke.
		/// </summary>
		public static float timeScale {
			get { return scale; }
			set { scale = value; }
		}

		public static float timeSinceLevelLoad {
			get { return (float)(gameTime - levelLoadTime); }
		}

		/// <summary>
		/// Unscaled time the loop has run (frames times the step), not the wall clock.
		/// </summary>
		public static float realtimeSinceStartup {
			get { return (float)unscaledTime; }
		}

		public static int frameCount {
			get { return frames; }
		}

		internal static void Reset() {
			gameTime = 0;
			unscaledTime = 0;
			levelLoadTime = 0;
			frames = 0;
			inFixedUpdate = false;
			scale = 1f;
		}
	}
}
