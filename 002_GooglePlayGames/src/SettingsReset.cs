/*
 * Confirms a full reset. OK shows the loading screen, resets player data, achievements and
 * leaderboards, sets language index 0 and reloads the current level; Cancel goes back.
 */
using UnityEngine;

public class SettingsReset : UIScreenElement
{
    public UIButton okButton;
    public UIButton cancelButton;

    void Start()
    {
        cancelButton.onClicked += a => screen.Back();
        okButton.onClicked += a =>
        {
            screen.Show("Loading");
            PlayerInfo.current.Reset();
            AchievementsController achievements = AchievementsController.Find();
            achievements.ResetAchievements();
            achievements.ResetLeaderboards();

            LocalizationManager.ChangeLanguage(0);
            Application.LoadLevelAsync(Application.loadedLevel);
        };
    }
}
