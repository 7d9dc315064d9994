using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One side of the battle, found by its tag ("Friendly" or an enemy tag). Keeps its live
/// targets: a target joins with AddUnit and leaves on its own once destroyed or removed. Also holds
/// the side's points (the oil storage in Oil Rush).
/// </summary>
public class Fraction : MonoBehaviour {

	public Fraction enemy;

	List<Target> targets = new List<Target>();

	public int points { get; private set; }

	/// <summary>
	/// The live targets of this fraction.
	/// </summary>
	public List<Target> units {
		get { return targets; }
	}

	/// <summary>
	/// The live targets of the enemy fraction.
	/// </summary>
	public List<Target> enemies {
		get { return enemy.units; }
	}

	/// <summary>
	/// How many targets are alive, so 0 means the side is wiped out.
	/// </summary>
	public int limit {
		get { return targets.Count; }
	}

	/// <summary>
	/// Returns the first Fraction whose tag matches, or null if none does.
	/// </summary>
	public static Fraction Find(string tag) {
		Object[] objects = FindObjectsOfType(typeof(Fraction));
		foreach (Object item in objects) {
			Fraction fraction = item as Fraction;
			if (fraction != null && fraction.tag == tag)
				return fraction;
		}
		return null;
	}

	/// <summary>
	/// A target already in the fraction is not counted twice.
	/// </summary>
	public void AddUnit(Target unit) {
		if (targets.Contains(unit))
			return;
		targets.Add(unit);
		unit.onDestroyed += OnUnitLeft;
		unit.onRemoved += OnUnitLeft;
	}

	public void IncreasePoints(int p) {
		points += p;
	}

	public void DecreasePoints(int p) {
		points -= p;
	}

	/// <summary>
	/// A destroyed unit leaves at once (a ruin may stay in the scene); a removed one, e.g. a truck
	/// that escaped, leaves too.
	/// </summary>
	void OnUnitLeft(Target unit) {
		unit.onDestroyed -= OnUnitLeft;
		unit.onRemoved -= OnUnitLeft;
		targets.Remove(unit);
	}
}
