/*
 * Emits one particle per call into a particle system looked up by name. It reuses one
 * EmitterSettings, filled with a point from emitArea and the base velocity plus per-axis jitter.
 * Size, energy and rotation come from pluggable PERandom strategies. Emit does nothing if the name
 * was not found at Awake.
 */
using System;
using UnityEngine;


/// <summary>
/// Holds one particle's emit parameters and is passed to MyParticle.Emit.
/// </summary>
public class EmitterSettings
{
    public Vector3 point = Vector3.zero;
    public Vector3 velocity = Vector3.zero;
    public float size = 1f;
    public float energy = 1f;
    public Color color = Color.white;
    public float rotation = 0f;
    public float angularVelocity = 0f;
}

public class MyEmitter : MonoBehaviour
{
    public string particleType = string.Empty;

    public EmitArea emitArea;
    public Vector3 velocity = Vector3.zero;
    public Vector3 rndVelocity = Vector3.zero;
    public Interval size;
    public PERandom sizeRandom;
    public Interval energy;
    public PERandom energyRandom;
    public Color color = Color.white;
    public Interval rotation;
	public PERandom rotationRandom;
    public float angularVelocity = 0f;

    MyParticle myParticle;
    /// <summary>
    /// The same instance is overwritten by every Emit call.
    /// </summary>
    EmitterSettings emitterSettings = new EmitterSettings();

    void Awake()
    {
        // Resolved once at Awake, so changing particleType later has no effect.
        myParticle = ParticleLibrary.current.GetParticle(particleType);
    }

    public void Emit()
    {
        if (myParticle != null)
        {
            
            emitterSettings.point = emitArea.GetPoint();
            emitterSettings.velocity = this.velocity + VectorRandom(rndVelocity);
            // Equal interval bounds skip the strategy, so sizeRandom may be left unset for a fixed
            // size; the same holds for energy and rotation.
            emitterSettings.size = size.min == size.max ? size.min : sizeRandom.Range(size);
            emitterSettings.energy = energy.min == energy.max ? energy.min : energyRandom.Range(energy);
            emitterSettings.color = this.color;
			// Rotation uses RangeInt, so with SimpleRandom an interval of 0 to 360 gives whole
			// numbers from 0 to 359.
			emitterSettings.rotation = rotation.min == rotation.max ? rotation.min : rotationRandom.RangeInt(rotation);
            emitterSettings.angularVelocity = this.angularVelocity;
            myParticle.Emit(emitterSettings);
        }
    }

    /// <summary>
    /// Each axis is uniform in [-spread, spread]: velocity (0,2,0) with rndVelocity (1,0,1) gives x and z
    /// in [-1,1] and y exactly 2.
    /// </summary>
    private Vector3 VectorRandom(Vector3 spread)
    {
        return new Vector3()
        {
            x = UnityEngine.Random.Range(-spread.x, spread.x),
            y = UnityEngine.Random.Range(-spread.y, spread.y),
            z = UnityEngine.Random.Range(-spread.z, spread.z),
        };
    }
}
