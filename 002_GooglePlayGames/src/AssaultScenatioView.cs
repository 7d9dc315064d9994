/*
 * Shows assault progress on the HUD as "header: destroyed/total" and posts mission and kill
 * messages. SetObjectives must run first so that total and header are filled.
 */
using UnityEngine;

public class AssaultScenatioView : ScenarioView {

	protected override string status {
		get {
            return string.Format("{0}: {1}/{2}", header, current, total);
		}
	}

	public void SetObjectives(int value) {
        mission = MissionInfo.current;
		total = value;
        header = LocalizationManager.GetCommonDataByKey("assault_targets_text").title;
        GameMessenger.Message(mission.task);
        SetStatus();
	}

	public void SetObjective(int value) {
		current = value;
        string message = LocalizationManager.GetCommonDataByKey("assault_targets_destroyed").title;
        // The count replaces "###" in the localized text, so 2 of 5 gives "2/5".
        message = message.Replace("###", string.Format("{0}/{1}", current, total));
        GameMessenger.Message(message);
        SetStatus();
	}

}
