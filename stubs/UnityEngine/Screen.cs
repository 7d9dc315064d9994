// Stand-in for Unity's engine (UnityEngine): the size of the screen.
namespace UnityEngine {

	/// <summary>
	/// A fixed 800x480 screen unless the driver calls SetResolution.
	/// </summary>
	public static class Screen {

		private static int pixelsWide = 800;
		private static int pixelsHigh = 480;

		public static int width {
			get { return pixelsWide; }
		}

		public static int height {
			get { return pixelsHigh; }
		}

		public static void SetResolution(int width, int height, bool fullscreen) {
			pixelsWide = width;
			pixelsHigh = height;
		}

		internal static void Reset() {
			pixelsWide = 800;
			pixelsHigh = 480;
		}
	}
}
