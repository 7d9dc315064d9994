/*
 * Plays this object's AudioSource only on the listed levels, or on every other level when inverse
 * is set, and only while music is on; Start registers with SoundManager, which then calls Set.
 */
using UnityEngine;
using System.Linq;

public class DelayedMusicListener : MonoBehaviour, SoundConfigListener {

    // false - включить на определённом уровне
    // true - выключить на определённом уровне
    public bool inverse;
    public string[] enabledLevels;

    void Start()
    {
        SoundManager.current.AddListener(this);
    }

    void Update()
    {
    }

    public void Set(bool sounds, bool music)
    {
        // Music plays when the level is listed and inverse is off, or unlisted and inverse is on;
        // every other case mutes and stops the source.
        if (enabledLevels.Any(e => e == Application.loadedLevelName) && !inverse && music)
        {
            audio.mute = false;
            if (!audio.mute && !audio.isPlaying)
                audio.Play();
        }
        else if (!enabledLevels.Any(e => e == Application.loadedLevelName) && inverse && music)
        {
            audio.mute = false;
            if (!audio.mute && !audio.isPlaying)
                audio.Play();
        }
        else
        {
            audio.mute = true;
            audio.Stop();
        }
    }

    public void Pause(){}
}
