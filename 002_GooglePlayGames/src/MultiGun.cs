/*
 * Fires one shot from every transform in points at once. Ammo, cooldown and damage come from the
 * ItemUsePrimary passed to Init, which must run before Fire.
 */
using UnityEngine;

public class MultiGun : Weapon
{
    public Transform[] points;
    public bool block;
    public Effect noAmmoEffect;
    public float multiplier = 1.0f;

    public ItemUsePrimary use { get; private set; }

    public void Init(ItemUsePrimary use)
    {
        this.use = use;
    }

    public override void Fire()
    {
        if (!ready || block) return;

        if (!use.available && noAmmoEffect != null)
        {
            noAmmoEffect.Instantiate();
        }

        // The cooldown restarts even without ammo, so the no-ammo effect plays at most once per
        // cooldown.
        timer = use.cooldown;

        if (use.available)
        {
            base.Fire();
            foreach (Transform t in points)
            {
                use.robotMount.Use(t.position, t.rotation, use.damage * multiplier);
            }
            use.Do();
        }
    }
}
