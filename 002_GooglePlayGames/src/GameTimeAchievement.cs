/// <summary>
/// Adds elapsed scenario time divided by the target time to saved progress: 150 of 600 seconds adds
/// 0.25.
/// </summary>
public class GameTimeAchievement : Achievement
{
	public float time;

	void Awake()
	{
		Scenario.onLoaded += OnScenarioLoaded;
	}

	void OnScenarioLoaded (Scenario scenario)
	{
		if (!completed)
		{
			scenario.onFinished += OnScenarioFinished;
		}
	}

	void OnScenarioFinished (Scenario scenario, bool complete)
	{
		scenario.onFinished -= OnScenarioFinished;
		// Added whether or not the scenario was completed.
		UpdateProgress(progress + scenario.timer.current / time);
	}
}
