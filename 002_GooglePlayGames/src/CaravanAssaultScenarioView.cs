/*
 * Shows convoy trucks on the HUD as "header: current/total" and announces waves. SetGoal stores
 * the truck total and the wave count, which UpdateGoal and SetWave rely on.
 */
using UnityEngine;

public class CaravanAssaultScenarioView : ScenarioView {

    private int waves;

    protected override string status {
        get {
            return string.Format("{0}: {1}/{2}", header, current, total);
        }
    }

    public void SetGoal(int trucks, int waves) {
        total = trucks;
        this.waves = waves;
        mission = MissionInfo.current;
        header = LocalizationManager.GetCommonDataByKey("convoy_trucks_text").title;
        GameMessenger.Message(mission.task);
        SetStatus();
    }

    public void UpdateGoal(int value) {
        current = value;
        SetStatus();
    }

    public void SetWave(int value) {
        string message = string.Empty;
        // With waves = 3, values 1 and 2 announce the next wave with the number in place of "###".
        // Values of 3 or more show the last-wave text. The HUD status is not touched here.
        if (value < waves) {
            message = LocalizationManager.GetCommonDataByKey("survival_nextwave_text").title;
            message = message.Replace("###", value.ToString());
        } else {
            message = LocalizationManager.GetCommonDataByKey("survival_lastwave_text").title;
        }
        GameMessenger.Message(message);
    }

}
