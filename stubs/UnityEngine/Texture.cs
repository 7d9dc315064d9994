// Stand-in for Unity's engine (UnityEngine): the base of textures.
namespace UnityEngine {

	/// <summary>
	/// A texture's size in pixels; the stand-in holds no pixels.
	/// </summary>
	public class Texture : Object {

		private int pixelsWide;
		private int pixelsHigh;

		protected Texture(int width, int height) {
			pixelsWide = width;
			pixelsHigh = height;
		}

		public int width { get { return pixelsWide; } }
		public int height { get { return pixelsHigh; } }
	}
}
