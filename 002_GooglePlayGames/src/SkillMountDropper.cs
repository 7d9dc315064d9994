using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Сброс и ограничение мин 
/// </summary>
public class SkillMountDropper : Skill
{
	/// <summary>
	/// Мина
	/// </summary>
	public SkillMount mount;

	/// <summary>
	/// Анимация
	/// </summary>
	public UnitAnimationClip unitAnimationClip;

	/// <summary>
	/// Максимальное количество мин в сцене
	/// </summary>
	public int countInScene = 1;

	/// <summary>
	/// Отступ спереди юнита
	/// </summary>
	public float offset = -1;

	/// <summary>
	/// Tracks live mines in drop order; index 0 is the oldest.
	/// </summary>
	List<SkillMount> mounts = new List<SkillMount>();

	public override bool Use()
	{
		if (base.Use())
		{
			if (unitAnimationClip != null)
				unitAnimationClip.Play();

			// Space is made before adding, keeping at most countInScene mines.
			GetSpaceForNewMount();

			var unit = Player.current.unit;
			mounts.Add(
				mount.Instantiate(unit.position + forward * offset, Quaternion.identity));

			return true;
		}

		return false;
	}

	void GetSpaceForNewMount()
	{
		RemoveInactiveMount();

		// When full, the oldest mine is removed; e.g. a limit of 2 with 2 live removes mounts[0].
		if (mounts.Count > countInScene - 1)
		{
			mounts[0].Remove();
			mounts.RemoveAt(0);
		}
	}

	void RemoveInactiveMount()
	{
		// The index advances only when nothing is removed, so no entry is skipped after RemoveAt.
		int i = 0;
		while (i < mounts.Count)
		{
			if (mounts[i].disable)
			{
				mounts[i].Remove();
				mounts.RemoveAt(i);
			}
			else
				i++;
		}
	}
}
