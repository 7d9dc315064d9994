// Stand-in for Unity's engine (UnityEngine): a text file shipped with the game.
namespace UnityEngine {

	/// <summary>
	/// A data file's contents, as Resources.Load gives it.
	/// </summary>
	public class TextAsset : Object {

		private readonly string content;

		internal TextAsset(string name, string content) {
			this.name = name;
			this.content = content;
		}

		public string text {
			get { return content; }
		}
	}
}
