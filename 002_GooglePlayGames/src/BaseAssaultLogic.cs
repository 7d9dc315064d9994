/// <summary>
/// Runs a base-assault scenario. On start it spawns the hero through the Scenario, subscribes to
/// every ObjectivePoint in the scenario's ObjectiveBonus and shows the objective total. Then, on
/// ticks gated by GetTick(TICK), it declares victory once all objectives are completed and the
/// enemy fraction's limit is zero.
/// </summary>
public class BaseAssaultLogic : AObject
{
    public const int TICK = 20;
    public SpawnArea heroSpawnArea;

    private int completedObjectives;
    private int objectives;
    private Scenario scenario;
    private ObjectiveBonus objectiveBonus;
    private AssaultScenatioView view;
    private Fraction fraction;

    void Start()
    {
        fraction = Fraction.Find(tag);
        scenario = Scenario.Find();
        scenario.StartScenario(heroSpawnArea.GetPoint());
        objectiveBonus = scenario.GetComponent<ObjectiveBonus>();
        foreach (ObjectivePoint objective in objectiveBonus.objectives)
        {
            objective.onCompleted += OnObjectiveCompleted;
        }
        objectives = objectiveBonus.objectives.Count;
        view = scenario.GetComponent<AssaultScenatioView>();
        view.SetObjectives(objectives);
    }
    void FixedUpdate()
    {
        if (GetTick(TICK))
        {
            if (completedObjectives == objectives && fraction.enemy.limit == 0)
            {
                scenario.FinishScenario(true);
                // Disabling the component stops FixedUpdate from running, so FinishScenario is
                // called only once.
                enabled = false;
            }
        }
    }
    private void OnObjectiveCompleted(ObjectivePoint objective)
    {
        view.SetObjective(++completedObjectives);
    }
}
