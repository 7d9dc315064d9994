/*
 * A debris piece moved by GEPhysicsComponent. ApplyForce sets its velocity, UpdatePosition applies
 * gravity and stops it at the ground, and UpdateRotation spins it while it moves. The local pose
 * recorded on enable is restored on disable.
 */
using UnityEngine;

public class GEPhysicsParticle : AObject
{
    public bool useHeightMap;
    public float mass = 1f;

    Vector3 impulse;
    Vector3 defaultPosition;
    Quaternion defaultRotation;
    Vector3  rotateDirection;
    HeightMap heightMap;

    void OnEnable()
    {
        defaultPosition = localPosition;
        defaultRotation = localRotation;
    }

    void OnDisable()
    {
        ResetParticles();
    }

    void Start()
    {
        if(useHeightMap)
        {
            heightMap = HeightMap.Find();
        }
    }

    public bool UpdatePosition(float deltaTime, Vector3 gravity)
    {
        // A zero impulse means the piece was never pushed or has already landed, so it stays put
        // and reports false.
        if(impulse == Vector3.zero)
        {
            return false;
        }
        // Gravity is scaled by mass before it is added to velocity, so heavier pieces speed up
        // faster here.
        impulse += gravity * mass * deltaTime;
        var pos = position + impulse * deltaTime;
        if (useHeightMap && heightMap != null)
        {
            // The ground is the height map sample under the new position when a map is used and
            // found; otherwise it is world y = 0.
            var y = heightMap.GetHeight(pos);
            if(pos.y < y)
            {
                pos.y = y;
                impulse = Vector3.zero;
            }
        }
        else
        {
            if (pos.y < 0f)
            {
                pos.y = 0f;
                impulse = Vector3.zero;
            }
        }
        position = pos;
        return true;
    }

    public void UpdateRotation(float deltaTime, float angle)
    {
        if(impulse != Vector3.zero && angle > 0f)
        {
            goTransform.Rotate(rotateDirection * (angle / mass) * deltaTime);
        }
    }

    public void ApplyForce(Vector3 force)
    {
        impulse = force;
        // A random rotation of the force gives each piece its own spin axis, with a length that
        // grows with the force.
        rotateDirection  = Random.rotation * force;
    }

    public void ResetParticles()
    {
        localPosition = defaultPosition;
        localRotation = defaultRotation;
    }
}
