/*
 * Base for scenario HUD readouts. Subclasses fill header, current and total and override status,
 * and SetStatus writes that text to the HUD when one is found.
 */
using UnityEngine;

public class ScenarioView : MonoBehaviour {

    protected MissionInfo mission;
    protected string header;
    protected int current;
    protected int total;

    private HUD hudCache;
    protected HUD hud {
        get {
            if (hudCache == null) {
                hudCache = HUD.Find();
            }
            return hudCache;
        }
    }

    protected virtual string status {
        get {
            return string.Empty;
        }
    }

    protected void SetStatus() {
        if (hud != null) {
            hud.scenarioStatus = status;
        }
    }

}
