/*
 * Shows survival progress as "header: wave/total" and announces each wave. SetWaves resets to wave
 * 1 and stores the total that SetWave compares against.
 */
using UnityEngine;

public class SurvivalScenarioView : ScenarioView {
    
    protected override string status {
        get {
            return string.Format("{0}: {1}/{2}", header, current, total);
        }
    }

    public void SetWaves(int value) {
        current = 1;
        total = value;
        mission = MissionInfo.current;
        header = LocalizationManager.GetCommonDataByKey("survival_waves_text").title;
        GameMessenger.Message(mission.task);
        SetStatus();
    }

    public void SetWave(int value) {
        current = value;
        string message = string.Empty;
        // With 5 waves, waves 1 to 4 show the next-wave text with the number in place of "###",
        // and wave 5 shows the last-wave text.
        if (current < total) {
            message = LocalizationManager.GetCommonDataByKey("survival_nextwave_text").title;
            message = message.Replace("###", current.ToString());
        } else {
            message = LocalizationManager.GetCommonDataByKey("survival_lastwave_text").title;
        }
        GameMessenger.Message(message);
        SetStatus();
    }

}
