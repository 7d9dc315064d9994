/// <summary>
/// Counts frag bonuses of one type toward an achievement during each loaded scenario, with each
/// match adding 1/count (count 4 gives 0.25 per frag). Progress is saved as soon as it reaches 1,
/// or else when the scenario finishes if it rose.
/// </summary>
public class FragAchievement : Achievement
{
	public FragsController.FragType fragType;
	public int count = 1;

	private FragsController fragsController;
	private float localProgress;

	void Awake()
	{
		Scenario.onLoaded += OnScenarioLoaded;
	}

	void OnScenarioLoaded (Scenario scenario)
	{
		if (!completed)
		{
			scenario.onFinished += OnScenarioFinished;
			fragsController = FragsController.Find();
			// Starts from saved progress, so partial counts carry over between scenarios.
			localProgress = progress;
			if (fragsController != null)
			{
				fragsController.onAddedFragBonus += OnAddedFragBonus;
			}
		}
	}

	void OnScenarioFinished(Scenario scenario, bool complete)
	{
		scenario.onFinished -= OnScenarioFinished;
		if (fragsController != null)
		{
			fragsController.onAddedFragBonus -= OnAddedFragBonus;
			if (!completed && localProgress > progress)
			{
				UpdateProgress(localProgress);
			}
		}
	}

	void OnAddedFragBonus (FragsController.FragType fragType)
	{
		if (fragType == this.fragType)
		{
			localProgress += 1f / count;
			if (localProgress >= 1f)
			{
				UpdateProgress(1f);
				fragsController.onAddedFragBonus -= OnAddedFragBonus;
				// Nulling here makes OnScenarioFinished skip both the unsubscribe and a second
				// save.
				fragsController = null;
			}
		}
	}
}
