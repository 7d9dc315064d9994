/*
 * Loads the "LevelSource" scene additively once per pending batch. When a ResourceLoader starts,
 * it calls every queued listener and then clears the queue, so the next Load begins a new load.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResourceLoader : MonoBehaviour
{
    public delegate void Listener();
    private static List<Listener> listeners = new List<Listener>();
    private static bool loading = false;
    public static void Load(Listener listener)
    {
        if (!loading)
        {
            Application.LoadLevelAdditive("LevelSource");
            loading = true;
        }
        listeners.Add(listener);
    }
    private void Start()
    {
        foreach (Listener listener in listeners)
        {
            listener();
        }
        listeners.Clear();
        loading = false;
    }
}
