/*
 * Base for spawners: Spawn(count) asks each non-null emitter to emit once per round, count rounds,
 * so a count of zero or less emits nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParticleSpawner : MonoBehaviour
{
    public List<MyEmitter> emitters;

    protected void Spawn(int count)
    {
        for (int i = 0; i < count; i++)
        {
            foreach (var emitter in emitters)
            {
                if (emitter != null)
                {
                    emitter.Emit();
                }
            }
        }
    }
}
