/*
 * Base for skills with limited ammo and a cooldown: Use succeeds only when ammo is positive and
 * the cooldown has run out.
 */
using UnityEngine;

public abstract class Skill : AObject
{
	public SpecWeaponType type;
	public Texture icon;
	public float cooldown = 1;
	public int ammo;

	public bool ready { get { return ammo > 0 && timer <= 0; } }

	float timer;

	void FixedUpdate()
	{
		if (timer > 0)
			timer -= Time.deltaTime;
	}

	public virtual bool Use()
	{
		if (ready)
		{
			timer = cooldown;
			ammo -= 1;
			return true;
		}

		return false;
	}
}
