// Stand-in for Unity's engine (UnityEngine): a sound; holds no samples, only its length.
namespace UnityEngine {

	public sealed class AudioClip : Object {

		private float seconds;

		private AudioClip() {
		}

		/// <summary>
		/// Length in seconds.
		/// </summary>
		public float length { get { return seconds; } }

		/// <summary>
		/// Unity's way to make a clip in code: lengthSamples samples at frequency per second (the other
		/// arguments are ignored).
		/// </summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream) {
			AudioClip clip = new AudioClip();
			clip.name = name;
			clip.seconds = (float)lengthSamples / frequency;
			return clip;
		}
	}
}
