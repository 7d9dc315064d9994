/*
 * Tracks finished missions against missionCount by hooking each scenario that loads while the
 * achievement is incomplete.
 */
using UnityEngine;

public class MissionsAchievement : Achievement
{
  public int missionCount = 20;

  private void Awake()
  {
    Scenario.onLoaded += OnScenarioLoaded;
  }

  private void OnScenarioLoaded(Scenario scenario)
  {
    if (!completed)
    {
      scenario.onFinished += OnScenarioFinished;
    }
  }

  private void OnScenarioFinished(Scenario scenario, bool complete)
  {
    // Unhooks at once, so each loaded scenario reports at most one finish.
    scenario.onFinished -= OnScenarioFinished;

    // Check Campaign
    Campaign campaign = Campaign.Find();
    // With 4 missions counted and missionCount 20, rate is 5/20 = 0.25; the check below means
    // progress only ever rises.
    float rate = (float)(campaign.completedMissionCount + 1) / (float)(missionCount);
    if (rate > progress)
      UpdateProgress(rate);
  }
}
