/*
 * Awards bonusPoints to the fraction when a listed target is destroyed, then unsubscribes so that
 * target pays out only once.
 */
using UnityEngine;
using System.Collections.Generic;

public class DefenceBonus : MonoBehaviour
{
	public Fraction fraction;
	public List<Target> targets;
	public int bonusPoints;

	private void Start()
	{
		foreach(var target in targets)
			target.onDestroyed += OnTargetDestroyed;
	}

	private void OnTargetDestroyed(Target target)
	{
		target.onDestroyed -= OnTargetDestroyed;
		fraction.IncreasePoints(bonusPoints);
	}
}
