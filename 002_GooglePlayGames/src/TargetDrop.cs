/*
 * Rolls for one bonus drop when the target is destroyed, using cumulative chances.
 */
using UnityEngine;

public class TargetDrop : AObject
{
	#region FIELDS
	public Target target;
	public BonusDrop[] bonusDrops;
	
	#endregion
	
	#region SYSTEM METHODS
	
	void Start ()
	{
		target.onDestroyed += (a) => 
		{
			SpawnBonus();
		};
	}
	
	#endregion
	
	#region METHODS
	
	void SpawnBonus ()
	{
		// Chances add up in list order: with 0.2 and 0.3, a roll of 0.35 skips the first (0.2) and
		// spawns the second (0.5). If the sum stays at or below the roll, nothing drops.
		float random = UnityEngine.Random.value;
		float total = 0;

		foreach (BonusDrop bonusDrop in bonusDrops)
		{
			total += bonusDrop.chance;

			if(total > random)
			{
				bonusDrop.bonus.Spawn(position, rotation, bonusDrop.rate, gameObject);
				break;
			}
		}
	}

	#endregion
}

[System.Serializable]
public class BonusDrop
{
	public Bonus bonus;
	public float chance;
	public float rate;

	public BonusDrop (Bonus bonus, float chance, float rate)
	{
		this.bonus = bonus;
		this.chance = chance;
		this.rate = rate;
	}
}
