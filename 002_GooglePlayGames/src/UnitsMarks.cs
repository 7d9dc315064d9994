/*
 * For each unit spawned by the assigned spawner, creates a pooled TargetMark that follows it,
 * records it by unit and registers it with the controller. When the unit is destroyed, the mark is
 * unregistered, returned to the pool and forgotten.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnitsMarks : MonoBehaviour
{
	public TargetMark markPrefab;
	public MarksController marksController;
	public UnitSpawner unitSpawner;
	
	private Dictionary<Target, Mark> marks = new Dictionary<Target, Mark>();
	
	private void Start()
	{
		this.unitSpawner.onUnitSpawned += this.OnUnitSpawned;
	}

    private void OnUnitSpawned(Unit unit)
    {
        TargetMark mark = this.markPrefab.Instantiate<TargetMark>(Vector3.zero, Quaternion.identity);
        mark.targetLocation = unit.transform;
        mark.targetRenderer = unit.GetComponentInChildren<MeshRenderer>();
        // Each unit key must be new, because Dictionary.Add throws for a repeated one.
        this.marks.Add(unit, mark);
        this.marksController.AddMark(mark);
        unit.onDestroyed += this.OnUnitDestroyed;
    }

    private void OnUnitDestroyed(Target target)
    {
        target.onDestroyed -= this.OnUnitDestroyed;

        // The indexer throws if the target has no recorded mark.
        Mark mark = this.marks[target];
        // Removes the mark from the controller before pooling it, so LateUpdate no longer moves
        // the pooled object.
        this.marksController.RemoveMark(mark);
        mark.Remove();

        this.marks.Remove(target);
    }
}
