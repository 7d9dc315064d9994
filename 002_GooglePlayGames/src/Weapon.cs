/*
 * Base weapon built around a cooldown timer that Update counts down each frame; the weapon is
 * ready once the timer reaches zero. Fire only raises onFire, and Reload restarts the timer and
 * raises onReload. Subclasses decide when to reload or set the timer directly.
 */
using UnityEngine;
using System;

public class Weapon : AObject
{
    public event Action<Weapon> onReload;
    public event Action<Weapon> onFire;

    public float damage = 5f;
    public float range = 10f;
    public float cooldown = 1f;
    public WeaponAimBehaviour aimBehaviour;
    public Mount mount;

    protected float timer = 0;
	
    public virtual float rate
    {
        get
        {
            // Rises from 0 right after a reload to 1 when ready; with cooldown 2 and timer 0.5 it
            // is 0.75. Because timer can step slightly below zero, the value can exceed 1.
            return 1f - timer / cooldown;
        }
    }

    public virtual bool ready
    {
        get
        {
            return timer <= 0f;
        }
    }

    public bool aim
    {
        get
        {
            // Without an aimBehaviour the weapon always counts as aimed.
            return aimBehaviour != null ? aimBehaviour.aim : true;
        }
    }

    public float rateOfFire
    {
        get
        {
            return 1f / cooldown;
        }
    }

    private void Update()
    {
        if (timer > 0)
        {
            timer -= Time.deltaTime;
        }
    }

    public virtual void Fire ()
    {
        if (onFire != null)
        {
            onFire(this);
        }
    }

    public virtual void Reload()
    {
        timer = cooldown;
        if (onReload != null)
        {
            onReload(this);
        }
    }

    public void Aim(Vector3 vector)
    {
        if (aimBehaviour != null)
        {
            aimBehaviour.Aim(vector);
        }
    }

    public void Reset()
    {
        if (aimBehaviour != null)
        {
            aimBehaviour.Reset();
        }

    }
}
