/*
 * Use only spends ammo and starts the cooldown through Skill.Use.
 */
using UnityEngine;

public class SkillMountLauncher : Skill
{
	public Mount mount;

	public override bool Use()
	{
		if (base.Use())
		{
			return true;
		}

		return false;
	}
}
