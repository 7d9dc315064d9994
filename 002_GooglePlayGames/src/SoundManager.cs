/*
 * Keeps the sound and music flags in GameOptions and pushes both to registered listeners whenever
 * either changes or a scene loads; Pause is forwarded to the same listeners.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour
{
	private const string TAG = "SoundManager";
	private List<SoundConfigListener> listeners = new List<SoundConfigListener>();

	public bool sounds
	{
		get
		{
			return GameOptions.sounds;
		}
		set
		{
			GameOptions.sounds = value;
			NotifyListeners();
		}
	}

	public bool music
	{
		get
		{
			// The music flag reads and writes GameOptions.sfx, and Set receives it second.
			return GameOptions.sfx;
		}
		set
		{
			GameOptions.sfx = value;
			NotifyListeners();
		}
	}
	
	public static SoundManager current
	{
		get
		{
			// Searches by tag on every access; null when no object carries the tag.
			GameObject g = GameObject.FindWithTag(TAG);
			return g != null ? g.GetComponent<SoundManager>() : null;
		}
	}
	
	public void Pause()
	{
		// Null entries are dropped first so the loop never calls through one.
		listeners.RemoveAll( delegate(SoundConfigListener e) { return e == null; });
		
		foreach (SoundConfigListener listener in listeners)
		{
			listener.Pause();
		}
	}
	
	public void AddListener(SoundConfigListener listener)
	{
		listeners.Add(listener);
	}
	
	public void RemoveListener(SoundConfigListener listener)
	{
		listeners.Remove(listener);
	}
	
	private void NotifyListeners()
	{
		listeners.RemoveAll(delegate(SoundConfigListener e) { return e == null; });
		
		foreach (SoundConfigListener listener in listeners)
		{
			listener.Set(sounds,music);
		}
	}
	
	private void Awake()
	{
		// Survives scene loads, and OnLevelWasLoaded then resends both flags.
		DontDestroyOnLoad(gameObject);
	}

	private void OnLevelWasLoaded() {
		NotifyListeners();
	}
}
