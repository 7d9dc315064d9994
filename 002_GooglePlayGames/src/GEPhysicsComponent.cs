/*
 * Drives GEPhysicsParticle children as a burst. ResetComponent pushes each one away from position
 * + center at a speed from force. UpdateComponent steps each particle's fall under gravity and its
 * spin, and stays active while any particle still moves. Particles are found once and cached.
 */
using UnityEngine;

public class GEPhysicsComponent : GEComponent
{
    public Vector3 gravity = Vector3.down * 9.8f;
    public Vector3 center = Vector3.down;
    public Interval force = new Interval(1f, 5f);
    public float rotateAngle = 180f;
    public float randomRate = 1f;
    public float groundHeigth = 0f;

    GEPhysicsParticle[] particlesCache = null;

    GEPhysicsParticle[] particles 
    {
        get
        {
            if(particlesCache == null)
            {
                particlesCache = GetComponentsInChildren<GEPhysicsParticle>();
            }
            return particlesCache;
        }
    }

    public override void ResetComponent()
    {
        var ptCenter = position + center;
        for(int i = 0; i < particles.Length; i++)
        {
            var part = particles[i];
                
            // With the default randomRate of 1, practically every particle is pushed. At 0.5,
            // about half get a zero force, so they stay still and count as inactive from the first
            // update.
            part.ApplyForce(Random.value < randomRate ?
                (part.position - ptCenter).normalized * force.random : 
                Vector3.zero);
        }
    }

    public override bool UpdateComponent(float deltaTime)
    {
        int counter = 0;
        for(int i = 0; i < particles.Length; i++)
        {
            var part = particles[i];
            var result = part.UpdatePosition(deltaTime, gravity);
            if (result)
                counter++;
            part.UpdateRotation(deltaTime, rotateAngle);
        }
        return counter > 0;
    }
}
