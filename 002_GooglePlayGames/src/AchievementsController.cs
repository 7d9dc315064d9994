/*
 * Links in-game achievements and leaderboards to whatever platform listener is attached. Start
 * subscribes to every achievement's progress event and every leaderboard's score event, and
 * forwards each one to the listener. Requests to show a UI or to reset achievements are passed to
 * the listener in the same way. Each forward is skipped while no listener is set.
 */
using UnityEngine;

public class AchievementsController : MonoBehaviour
{
    private const string TAG = "AchievementsController";

    public Achievement[] achievements;
    public Leaderboard[] leaderboards;
    public AchievementsControllerListener listener;

    /// <summary>
    /// Counts the achievements whose completed flag is set; for example, 2 completed out of 5 gives
    /// 2.
    /// </summary>
    public int medalCount
    {
        get
        {
            int count = 0;

            foreach (Achievement achievement in achievements)
            {
                if (achievement.completed)
                    count++;
            }

            return count;
        }
    }

    /// <summary>
    /// Finds the controller by the tag whose name equals TAG, so that tag must exist and be
    /// assigned to its GameObject; returns null when no object carries it.
    /// </summary>
    public static AchievementsController Find()
    {
        GameObject go = GameObject.FindWithTag(TAG);
        return (go != null) ? go.GetComponent<AchievementsController>() : null;
    }

    private void Awake()
    {
        // Keeps the controller alive across scene loads, so event subscriptions made in Start stay
        // in place.
        DontDestroyOnLoad(this);
    }

    private void Start()
    {
        foreach (Achievement achievement in achievements)
        {
            achievement.onProgressUpdated += OnAchievementProgressUpdated;
        }

        foreach (Leaderboard leaderboard in leaderboards)
        {
            leaderboard.onScoreUpdated += OnLeaderboardScoreUpdated;
        }
    }

    public void ShowAchievements()
    {
        if (listener != null)
            listener.ShowAchievements();
    }

    public void ShowHighscores()
    {
        if (listener != null)
            listener.ShowHighscores();
    }

    private void OnLeaderboardScoreUpdated(Leaderboard leaderboard)
    {
        if (listener != null)
            listener.LeaderboartUpdated(leaderboard);
    }

    private void OnAchievementProgressUpdated(Achievement achievement)
    {
        if (listener != null)
            listener.AchievementUpdated(achievement);
    }

    [ContextMenu("Reset Achievements")]
    public void ResetAchievements()
    {
        foreach (Achievement achievement in achievements)
        {
            achievement.Reset();
        }

        if (listener != null)
            listener.ResetAchievements();
    }

    /// <summary>
    /// Clears the stored scores but, unlike ResetAchievements, does not notify the listener.
    /// </summary>
    [ContextMenu("Reset Leaderboards")]
    public void ResetLeaderboards()
    {
        foreach (Leaderboard leaderboard in leaderboards)
        {
            leaderboard.Reset();
        }
    }
}
