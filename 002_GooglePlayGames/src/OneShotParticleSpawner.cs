/*
 * On its first frame it spawns particleCount rounds, then deactivates its object and may destroy
 * it, so each enable fires once.
 */
using UnityEngine;

public class OneShotParticleSpawner : ParticleSpawner
{
    public bool autoDestroy = false;
    public int particleCount = 1;

    void Update()
    {
        if (particleCount > 0)
        {
            Spawn(particleCount);
        }

        gameObject.active = false;

        if (autoDestroy)
        {
            GameObject.Destroy(gameObject);
        }
    }
}
