/*
 * Registry of MyParticle children keyed by particleName, built on first access and kept until
 * ResetCache clears it. current searches for the library by tag on every access and returns null
 * if no object has the tag.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParticleLibrary : MonoBehaviour
{
    const string TAG = "EmitterLib";

    Dictionary<string, MyParticle> cache;

    public Dictionary<string, MyParticle> particles 
    {
        get
        {
            if (cache == null)
            {
                cache = new Dictionary<string, MyParticle>();
                var array = gameObject.GetComponentsInChildren<MyParticle>();
                foreach (var p in array)
                {
                    // Dictionary.Add throws if two children share a particleName.
                    cache.Add(p.particleName, p);
                }
            }
            return cache;
        }
    }

    public static ParticleLibrary current
    {
        get
        {
            var libraryObject = GameObject.FindGameObjectWithTag(TAG);
            return libraryObject != null ? libraryObject.GetComponent<ParticleLibrary>() : null;
        }
    }

    public MyParticle GetParticle(string type)
    {
        return particles.ContainsKey(type) ? particles[type] : null;
    }

    [ContextMenu("ResetCache")]
    public void ResetCache()
    {
        cache = null;
    }
}
