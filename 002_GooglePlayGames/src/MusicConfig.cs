/*
 * Mutes or unmutes this object's AudioSource with the music setting, and pauses or resumes it with
 * the game pause; Start registers with SoundManager, applies the current setting, then calls Init
 * for subclasses.
 */
using UnityEngine;

public class MusicConfig : MonoBehaviour, SoundConfigListener{

    protected AudioSource audioSource;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        SoundManager sManager = SoundManager.current;
        sManager.AddListener(this);
        audioSource.mute = !sManager.music;
        Init();
    }

    protected virtual void Init(){}

    public void Set(bool sounds, bool music)
    {
        audioSource.mute = !music;
    }

    public void Pause()
    {
        if(Game.pause)
            audioSource.Pause();
        else
            audioSource.Play();
    }
}
