/*
 * Shows the remaining oil on the HUD as a percentage of the starting amount that SetPoints
 * records.
 */
using UnityEngine;

public class OilRushScenarioView : ScenarioView {

	public Effect lowOilEffectPrefab;

	protected override string status {
		get {
            // The value is rounded up, so 33 of 200 gives 16.5, shown as 17%.
            return string.Format("{0}: {1}%", header, Mathf.CeilToInt((float)current / (float)total * 100.0f));
		}
	}

	public void SetPoints(int value) {
		total = current = value;
        mission = MissionInfo.current;
        header = LocalizationManager.GetCommonDataByKey("oil").title;
        GameMessenger.Message(mission.task);
        SetStatus();
	}

	public void UpdatePoints(int value) {
		current = value;
        SetStatus();
	}

}
