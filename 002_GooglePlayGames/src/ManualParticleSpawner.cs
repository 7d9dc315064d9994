/*
 * Spawns particleCount rounds only when SpawnParticles is called.
 */
using UnityEngine;

public class ManualParticleSpawner : ParticleSpawner
{
    public int particleCount = 1;
    public void SpawnParticles()
    {
        Spawn(particleCount);
    }
}
