/*
 * Keeps this object's AudioSource muted in line with the sound setting and the game pause. The
 * first read of sounds fetches SoundManager and registers this listener, so registration happens
 * on the first enable or pause call, and OnDestroy unregisters only if that happened.
 */
using UnityEngine;

[RequireComponent (typeof (AudioSource))]
public class SoundConfig : MonoBehaviour, SoundConfigListener {

    public bool ignorePause;

    private SoundManager soundManager;

	bool sounds {
		get {
            if(soundManager == null) {
                soundManager = SoundManager.current;
                soundManager.AddListener(this);
            }
			return soundManager.sounds;
		}
	}

	void OnEnable () {
		if(audio){
			audio.mute = !sounds;
		}
	}
    void OnDestroy()
    {
        if(soundManager != null)
        {
            soundManager.RemoveListener(this);
        }
    }

    /// <summary>
    /// Sound changes are ignored while the game is paused, unless ignorePause is set.
    /// </summary>
    public void Set(bool sounds, bool music)
    {
        if(ignorePause || !Game.pause)
        {
            if(audio)
            {
                audio.mute = !sounds;
            }
        }
    }

    public void Pause()
    {
        if(!ignorePause)
        {
            // Runs only while sounds are on: the source is muted during pause and unmuted after;
            // with sounds off it is left as it is.
            if(sounds)
            {
                if(audio)
                {
                    audio.mute = Game.pause;
                }
            }
        }
    }
}
