/*
 * Signs the player into Google Play Games on Android, or Game Center on iPhone, and sends
 * achievement progress and leaderboard scores there. While the user is not authenticated, updates
 * go into ProgressCache instead. After a successful sign-in, ProcessAuthentication sends every
 * cached entry and empties the cache. On other runtimes no platform is chosen, so no sign-in
 * happens and updates keep going to the cache.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameCenterAdapter : AchievementsControllerListener
{
    /// <summary>
    /// Scales achievement progress to the percentage that Social.ReportProgress expects; for
    /// example, 0.25 becomes 25.
    /// </summary>
    private const float RATIO = 100f;

    private UnityEngine.SocialPlatforms.ISocialPlatform platform;

    public bool isUserAuthenticated
    {
        get { return Social.localUser.authenticated; }
    }

    private void Start()
    {
        Authenticate();
    }

    public void Authenticate()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            platform = GooglePlayGames.PlayGamesPlatform.Activate();
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            platform = new UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform();
        }

        // Signs in only when not yet authenticated and a platform was chosen; the result arrives
        // in ProcessAuthentication.
        if (!isUserAuthenticated && platform != null)
        {
            Social.Active = platform;
            Social.localUser.Authenticate(ProcessAuthentication);
        }
    }

    public void ShowAchievementUI()
    {
        if (isUserAuthenticated)
            Social.ShowAchievementsUI();
    }

    public void ShowLeaderboardUI()
    {
        if (isUserAuthenticated)
            Social.ShowLeaderboardUI();
    }

    void ProcessAuthentication(bool success)
    {
        if (success)
        {
            Debug.Log ("Authenticated");
            if (platform is UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform)
            {
                UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);
            }

            // Each cache is cleared right after it is loaded, so this pass sends each cached entry
            // once and later offline updates start a fresh cache.
            Dictionary<string, double> achievementsCache = ProgressCache.LoadAchievements();
            ProgressCache.ClearAchievementsCache();
            foreach (string platformId in achievementsCache.Keys)
            {
                // platform is the object made active in Authenticate, so this reports to the
                // service the player just signed into.
                platform.ReportProgress(platformId, achievementsCache[platformId], ReportProgress);
            }

            Dictionary<string, long> leaderboardsCache = ProgressCache.LoadLeaderboards();
            ProgressCache.ClearLeaderboardsCache();
            foreach (string platformId in leaderboardsCache.Keys)
            {
                platform.ReportScore(leaderboardsCache[platformId], platformId, ReportProgress);
            }
        }
        else Debug.Log ("Failed to authenticate");
    }

    void ReportProgress(bool success)
    {
        if (success)
            Debug.Log("Successfully reported progress");
        else Debug.Log("Failed to report progress");
    }

    void ResetAchievementsHandler(bool success)
    {
        if (success)
            Debug.Log ("Achievements successfully resetted!");
        else Debug.Log("Achievements reset failure!");
    }

    /// <summary>
    /// Scores go straight to the service when signed in; otherwise ProgressCache keeps the latest
    /// score per leaderboard id until the next sign-in.
    /// </summary>
    public override void LeaderboartUpdated(Leaderboard leaderboard)
    {
        if (isUserAuthenticated)
            Social.ReportScore(leaderboard.score, leaderboard.platformId, ReportProgress);
        else ProgressCache.AddLeaderboards(leaderboard.platformId, leaderboard.score);
    }

    public override void AchievementUpdated(Achievement achievement)
    {
        if (isUserAuthenticated)
            Social.ReportProgress(achievement.platformId, (double)(achievement.progress * RATIO), ReportProgress);
        else ProgressCache.AddAchievement(achievement.platformId, achievement.progress * RATIO);
    }

    /// <summary>
    /// Only the iPhone path resets anything on the service, and only when signed in; on other
    /// platforms the call just logs.
    /// </summary>
    public override void ResetAchievements()
    {
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            Debug.Log("ResetAchievements");
        }
        else
        {
            if (isUserAuthenticated)
                UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform.ResetAllAchievements(ResetAchievementsHandler);
        }
    }

    public override void ShowAchievements()
    {
        ShowAchievementUI();
        Debug.Log("ShowAchievements");
    }

    public override void ShowHighscores()
    {
        ShowLeaderboardUI();
        Debug.Log("ShowAchievements");
    }
}
