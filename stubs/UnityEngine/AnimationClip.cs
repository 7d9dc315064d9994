// Stand-in for Unity's engine (UnityEngine): a legacy animation clip.
namespace UnityEngine {

	/// <summary>
	/// A named clip of a given length in seconds; it holds no curves. Clips are engine files: a driver
	/// makes them with this constructor and adds them with Animation.AddClip.
	/// </summary>
	public class AnimationClip : Object {

		private readonly float seconds;

		public AnimationClip(string name, float length) {
			this.name = name;
			seconds = length;
		}

		public float length {
			get { return seconds; }
		}
	}
}
