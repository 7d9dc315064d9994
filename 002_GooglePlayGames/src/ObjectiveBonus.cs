/*
 * When any listed objective completes, picks one weighted random entry from bonusDrops and spawns
 * it at this object.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectiveBonus : AObject
{
	public List<ObjectivePoint> objectives;
	public BonusDrop[] bonusDrops;

	private void Start()
	{
		foreach (ObjectivePoint objective in objectives)
			objective.onCompleted += OnObjectiveCompleted;
	}

	private void OnObjectiveCompleted(ObjectivePoint objectivePoint)
	{
		SpawnBonus();
	}

	public void SpawnBonus()
	{
		float percent = Random.value;
		float chance = 0.0f;

		// Chances add up as the loop goes: with 0.2 and 0.3, a roll of 0.35 picks the second
		// entry, and a roll at or above 0.5 picks nothing.
		foreach (var item in bonusDrops)
		{
			chance += item.chance;

			if (chance > percent)
			{
				item.bonus.Spawn(position, rotation, item.rate, base.gameObject);
				break;
			}
		}
	}
}
