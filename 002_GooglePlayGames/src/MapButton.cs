/*
 * Both indicators take the mission type as their state. The effect shows while the mission is
 * incomplete, and the new label shows when playTimes is negative.
 */
using UnityEngine;

public class MapButton : MonoBehaviour
{
    public UIButton button;
    public UIText text;
    public UIText newMission;
    public UIElement effect;

    public UIIndicator normalStates;
    public UIIndicator pressedStates;

    public void Init(MissionInfo mission)
    {
        normalStates.SetState((int)mission.type);
        pressedStates.SetState((int)mission.type);

        effect.show = !mission.complete;
        newMission.show = mission.playTimes < 0;

        button.SetState(UIButton.State.Normal);
    }
}
