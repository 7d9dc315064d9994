/*
 * Every delay seconds, if Utils.IsDistanceHigh holds for lastPosition, movePoint and distance,
 * emits particleCount rounds and stores the new position. With the defaults, delay is 0.5 * 1 / 6
 * ≈ 0.083 s.
 */
using UnityEngine;

public class AdvanceParticleSpawner : ParticleSpawner
{
    public Transform movePoint;

    public int particleCount = 1;
    public float distance = 1f;
    public float maxSpeed = 6f;

    Vector3 lastPosition;
    float delay;
    float timer;

    void OnEnable()
    {
        lastPosition = movePoint.position;
        delay = (0.5f * distance) / maxSpeed;
        timer = 0f;
    }

    void FixedUpdate()
    {
        timer += Time.deltaTime;
        if (timer > delay)
        {
            timer = 0f;
            if (Utils.IsDistanceHigh(lastPosition, movePoint.position, distance))
            {
                if (particleCount > 0)
                {
                    Spawn(particleCount);
                }
                lastPosition = movePoint.position;
            }
        }
    }
}
