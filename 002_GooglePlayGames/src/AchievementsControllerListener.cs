/*
 * Abstract contract for a platform adapter, which receives the controller's UI requests, progress
 * and score updates, and reset requests.
 */
using UnityEngine;


public abstract class AchievementsControllerListener : MonoBehaviour
{
    public abstract void ShowAchievements();
    public abstract void ShowHighscores();
    public abstract void AchievementUpdated(Achievement achievement);
    public abstract void LeaderboartUpdated(Leaderboard leaderboard);
    public abstract void ResetAchievements();
}
