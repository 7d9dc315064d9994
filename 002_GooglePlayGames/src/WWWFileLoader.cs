/*
 * Wraps a single WWW request. Load replaces any earlier request, Update polls it each frame and
 * raises onLoadFailed or onLoadCompleted when it is done, and Close releases it and removes this
 * component.
 */
using System;
using UnityEngine;

public class WWWFileLoader : MonoBehaviour
{
    private WWW www;
    public float progress
    {
        get { return www.progress; }
    }
    void Update()
    {
        if (www != null)
        {
            if (www.isDone)
            {
                if (www.error != null)
                {
                   if (onLoadFailed != null) onLoadFailed(this, www.error);
                }
                else
                {
                    if (onLoadCompleted != null) onLoadCompleted(this, www);  
                }
            }
        }
    }
    public void Load(string url)
    {
        if (www != null)
        {
            // The earlier request is disposed before its replacement, so only one stays alive.
            www.Dispose();
        }
        www = new WWW(url);
    }
    public void Close()
    {
        if (www != null)
        {
            www.Dispose();
        }
        Destroy(this);
    }
    public event Action<WWWFileLoader, WWW> onLoadCompleted;
    public event Action<WWWFileLoader, string> onLoadFailed;
}
