/*
 * Reset clears player data and restarts the level, and reload makes the current scenario data
 * loader, if any, load its data again. Each appearance syncs the sound checkboxes.
 */
using UnityEngine;

public class SettingsSoundMisc : UIScreenElement
{
    public UIButton resetButton;
    public UIButton reloadButton;
    public UISoundSettings soundSettings;

    void Start()
    {
        resetButton.onClicked += a =>
        {
            PlayerInfo.current.Reset();
            Game.RestartLevel();
        };

        reloadButton.onClicked += a =>
        {
            WWWScenarioDataLoader loader = WWWScenarioDataLoader.current;
            if (loader != null) loader.LoadData();
        };
    }

    public override void ViewDidAppear()
    {
        soundSettings.UpdateCheckBoxes();
    }
}
