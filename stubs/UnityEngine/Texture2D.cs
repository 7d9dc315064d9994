// Stand-in for Unity's engine (UnityEngine): a 2D texture, a blank placeholder of a given size.
namespace UnityEngine {

	/// <summary>
	/// A blank texture (what Resources.Load and WWW.texture hand out for images).
	/// </summary>
	public sealed class Texture2D : Texture {

		public Texture2D(int width, int height) : base(width, height) {
		}
	}
}
