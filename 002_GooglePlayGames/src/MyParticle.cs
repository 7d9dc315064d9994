/*
 * Named wrapper for the legacy ParticleEmitter on the same object; Emit passes each settings field
 * to one ParticleEmitter.Emit call.
 */
using UnityEngine;

public class MyParticle : MonoBehaviour
{
    public string particleName = string.Empty;

    ParticleEmitter emitter;

    void Awake()
    {
        emitter = gameObject.particleEmitter;
    }

    public void Emit(EmitterSettings settings)
    {
        emitter.Emit(
            settings.point, 
            settings.velocity, 
            settings.size, 
            settings.energy, 
            settings.color, 
            settings.rotation, 
            settings.angularVelocity);
    }
}
