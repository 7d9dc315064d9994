using UnityEngine;

/// <summary>
/// The sound and music check boxes of a settings screen. Clicking one switches the setting in the
/// SoundManager; UpdateCheckBoxes shows the current settings again.
/// </summary>
public class UISoundSettings : MonoBehaviour {

	public UICheckBox soundsCheckBox;
	public UICheckBox musicCheckBox;

	void Start () {
		soundsCheckBox.onClicked += (a) => { SoundManager.current.sounds = a.isChecked; };
		musicCheckBox.onClicked += (a) => { SoundManager.current.music = a.isChecked; };
	}

	public void UpdateCheckBoxes () {
		SoundManager soundManager = SoundManager.current;
		soundsCheckBox.isChecked = soundManager.sounds;
		musicCheckBox.isChecked = soundManager.music;
	}
}
