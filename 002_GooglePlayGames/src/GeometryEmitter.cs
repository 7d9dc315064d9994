/*
 * Runs a set of GEComponent parts as one effect. Emit resets them all and steps them each physics
 * frame, and the effect stops itself after a step in which no part reports activity. Stop resets
 * the parts but halts stepping. emitOnEnable starts the effect whenever the object is enabled.
 */
using UnityEngine;

public class GeometryEmitter : AObject 
{
    public GEComponent[] components;
    public bool emitOnEnable;

    public bool emit { get; private set; }

    void OnEnable()
    {
        if (emitOnEnable)
            Emit();
    }

	void FixedUpdate () 
    {
        if (emit)
        {
            var dt = Time.deltaTime;
            int counter = 0;
            for (int i = 0; i < components.Length; i++)
            {
                if (components[i].UpdateComponent(dt))
                {
                    counter++;
                }
            }
            if(counter == 0)
            {
                emit = false;
            }
        }
	}
    public void Emit()
    {
        emit = true;
        Reset();
    }
    public void Stop()
    {
        emit = false;
        Reset();
    }

    void Reset()
    {
        for (int i = 0; i < components.Length;i++)
        {
            components[i].ResetComponent();
        }
    }
}
