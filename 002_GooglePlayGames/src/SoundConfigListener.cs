/// <summary>
/// Anything SoundManager keeps informed of the sound and music settings and of a pause.
/// </summary>
public interface SoundConfigListener {

	/// <summary>
	/// Applies the current on/off state of sounds and of music.
	/// </summary>
	void Set(bool sounds, bool music);

	void Pause();
}
