/*
 * A timed effect with a cooldown. Apply starts the effect timer at time and the cooldown timer at
 * cooldown, and FixedUpdate counts both down. Each step passes the remaining effect time to
 * UpdatePowerup and calls Release when it returns true. OnEnable clears both timers.
 */
using UnityEngine;

public class PowerUp : AObject
{
    public float cooldown;
    public float time;

    protected float effectTimer;
    protected float cooldownTimer;

    public virtual bool ready
    {
        get
        {
            return this.cooldownTimer <= 0.0f;
        }
    }

    public PowerUp()
    {

    }

    private void OnEnable()
    {
        this.effectTimer = 0.0f;
        this.cooldownTimer = 0.0f;
    }

    private void FixedUpdate()
    {
        float delta = Time.deltaTime;

        if (this.effectTimer > 0.0f)
        {
            this.effectTimer -= delta;

            // By default, UpdatePowerup is true once the timer reaches 0. For example, time 5 and
            // cooldown 10 release the effect after about 5 s and make it ready after 10 s.
            if (this.UpdatePowerup(this.effectTimer))
            {
                this.Release();
            }
        }

        if (this.cooldownTimer > 0.0f)
        {
            this.cooldownTimer -= delta;
        }
    }

    public virtual void Apply(Hitable hitable)
    {
        this.effectTimer = this.time;
        this.cooldownTimer = this.cooldown;
    }

    public virtual void Release()
    {

    }

    public virtual bool UpdatePowerup(float timer)
    {
        return timer <= 0.0f;
    }
}
