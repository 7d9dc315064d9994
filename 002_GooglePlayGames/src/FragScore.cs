/*
 * Awards a frag bonus of the configured type to the FragsController when the Target on the same
 * object is destroyed.
 */
using UnityEngine;

[RequireComponent (typeof (Target))]
public class FragScore : AObject
{
	#region FIELDS

	public FragsController.FragType type;

	private Target target;
	private FragsController fragsController;

	#endregion

	#region SYSTEM METHODS

	void Start ()
	{
		target = GetComponent<Target>();
		// The subscription is made in Start, so destructions before Start give no bonus.
		target.onDestroyed += OnTargetDestroyed;

		fragsController = FragsController.Find();
	}

	void OnTargetDestroyed (Target target)
	{
		fragsController.AddFragBonus(target, type);
	}

	#endregion
}
