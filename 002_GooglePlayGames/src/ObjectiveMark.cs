/*
 * Shows a border mark for an objective point once the scenario has started. The mark is created
 * the first time it is read, and it counts as visible when any target of the point is visible.
 * OnEnable and OnDisable re-add or remove the mark only after the scenario-start handler has
 * created it and looked up the controller.
 */
using UnityEngine;

public class ObjectiveMark : MonoBehaviour
{
    public PointMark markPrefab;
    public ObjectivePoint objectivePoint;

    private PointMark markSource;
    private PointMark mark
    {
        get
        {
            if (this.markSource == null)
            {
                this.markSource = this.markPrefab.Instantiate<PointMark>(Vector3.zero, Quaternion.identity);

                // Targets without a child MeshRenderer add nothing, so the mark cannot count them
                // as visible.
                foreach (Target target in this.objectivePoint.targets)
                {
                    MeshRenderer renderer = target.GetComponentInChildren<MeshRenderer>();

                    if (renderer != null)
                    {
                        this.mark.targetsRenderers.Add(renderer);
                    }
                }

                this.mark.targetLocation = this.transform;
            }
            return this.markSource;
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

    /// <summary>
    /// Waits for the scenario start before adding the mark.
    /// </summary>
    private void Start()
    {
        Scenario.Find().onStarted += this.OnScenarioStarted;
    }

    private void OnScenarioStarted(Scenario scenario)
    {
        // Unsubscribes itself, so the mark is added once per scenario start handler.
        scenario.onStarted -= this.OnScenarioStarted;
        this.marksController.AddMark(this.mark);
    }

    private void OnEnable()
    {
        // Both cached fields are set only after OnScenarioStarted has run, so an enable before the
        // scenario starts does nothing.
        if (this.marksControllerSource != null && this.markSource != null)
        {
            this.marksControllerSource.AddMark(this.markSource);
        }
    }

    private void OnDisable()
    {
        if (this.marksControllerSource != null && this.markSource != null)
        {
            this.marksControllerSource.RemoveMark(this.markSource);
        }
    }
}
