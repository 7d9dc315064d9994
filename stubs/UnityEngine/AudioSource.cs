// Stand-in for Unity's engine (UnityEngine): a sound player; plays nothing, keeps its state.
namespace UnityEngine {

	/// <summary>
	/// No sound is made. isPlaying follows Play (with a clip), Pause and Stop; one-shots leave it alone.
	/// Play after Pause starts the clip again.
	/// </summary>
	public sealed class AudioSource : Behaviour {

		private bool playing;

		public AudioClip clip { get; set; }
		public bool mute { get; set; }
		public bool loop { get; set; }

		public bool isPlaying {
			get { return playing; }
		}

		public void Play() {
			playing = clip != null;
		}

		public void Pause() {
			playing = false;
		}

		public void Stop() {
			playing = false;
		}

		public void PlayOneShot(AudioClip clip) {
		}
	}
}
