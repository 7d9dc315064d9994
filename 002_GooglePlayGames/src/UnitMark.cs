/*
 * The mark is a pooled TargetMark created the first time it is read. The controller is found
 * through the Player-tagged object and cached once found.
 */
using UnityEngine;

/// <summary>
/// Adds a border mark for this unit while it is enabled and removes it when it is disabled or the unit
/// is removed.
/// </summary>
[RequireComponent(typeof(Unit))]
public class UnitMark : MonoBehaviour
{
    public TargetMark markPrefab;

    private Target targetSource;
    /// <summary>
    /// Cached on first read from the Target component on this object.
    /// </summary>
    private Target target
    {
        get
        {
            if (this.targetSource == null)
            {
                this.targetSource = this.GetComponent<Target>();
            }
            return this.targetSource;
        }
    }

    private MarksController marksControllerSource;
    private MarksController marksController
    {
        get
        {
            if (this.marksControllerSource == null)
            {
                this.marksControllerSource = MarksController.current;
            }
            return this.marksControllerSource;
        }
    }

    private TargetMark markSource;
    private TargetMark mark
    {
        get
        {
            if (this.markSource == null)
            {
                // Aims the new mark at this object's first child MeshRenderer and at its
                // transform.
                this.markSource = this.markPrefab.Instantiate<TargetMark>(Vector3.zero, Quaternion.identity);
                this.mark.targetRenderer = this.GetComponentInChildren<MeshRenderer>();
                this.mark.targetLocation = this.transform;
            }
            return this.markSource;
        }
    }

    private void OnEnable()
    {
        this.target.onRemoved += this.OnUnitRemoved;

        this.Register();
    }

    private void OnDisable()
    {
        // Unregisters even after OnUnitRemoved. The second RemoveMark finds nothing in the list
        // and only hides the mark again.
        this.target.onRemoved -= this.OnUnitRemoved;

        this.Unregister();
    }

    private void OnUnitRemoved(Target target)
    {
        // Unsubscribes itself, so one removal unregisters the mark once.
        target.onRemoved -= this.OnUnitRemoved;

        this.Unregister();
    }

    private void Register()
    {
        // Reading mark here creates the pooled mark if it does not exist yet.
        if (this.marksController != null && this.mark != null)
        {
            this.marksController.AddMark(this.mark);
        }
    }

    private void Unregister()
    {
        if (this.marksController != null && this.mark != null)
        {
            this.marksController.RemoveMark(this.mark);
        }
    }
}
