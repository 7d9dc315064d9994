/*
 * Base-assault rules run through ScenarioDelegate. Once data is ready it counts the ObjectiveBonus
 * objectives and shows the total, then tallies each completed objective. On each update it
 * finishes with success when all are done and the enemy limit is zero.
 */
using UnityEngine;

public class ScenarioDelegateBaseAssault : ScenarioDelegate
{
    public AssaultScenatioView view;
    public ObjectiveBonus objectiveBonus;

    private int completedObjectives;
    private int objectives;

    protected override void OnScenarioDataonDataReady(ScenarioData scenarioData)
    {
        foreach (ObjectivePoint objective in objectiveBonus.objectives)
        {
            objective.onCompleted += OnObjectiveCompleted;
        }
        objectives = objectiveBonus.objectives.Count;
        view.SetObjectives(objectives);
    }
    public override void UpdateDelegate()
    {
        Debug.Log(string.Format("objective {0}, objectives {1}, enemies {2}", completedObjectives, objectives, fraction.enemy.limit));
        // With no objectives, 0 equals 0, so only the enemy limit decides.
        if (completedObjectives == objectives && fraction.enemy.limit == 0)
        {
            Finish(true);
        }
    }
    private void OnObjectiveCompleted(ObjectivePoint objective)
    {
        view.SetObjective(++completedObjectives);
    }
}
