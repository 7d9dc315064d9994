/*
 * Once every campaign mission is completed, shows the end-game dialog on the next Start and stores
 * a PlayerPrefs flag so later starts skip it; the feedback button opens a mail link.
 */
using UnityEngine;

public class EndGameDialog : UIScreenElement
{
    public UIButton okButton;
    public UIButton sendFeedbackButton;

    bool shown = false;

    void Start()
    {
        shown = PlayerPrefs.GetInt("EndGameShown_t1", 0) == 1;

        var campaign = Campaign.Find();
        if (campaign.completedMissionCount >= campaign.missions.Count && !shown)
        {
            screen.Show("EndGameDialog");
            PlayerPrefs.SetInt("EndGameShown_t1", 1);
        }

        okButton.onClicked += a => screen.Back();
        sendFeedbackButton.onClicked += a => Application.OpenURL("mailto:games@gamestudio.example?subject=Steel%20Mayhem:%20feedback");
    }
}
