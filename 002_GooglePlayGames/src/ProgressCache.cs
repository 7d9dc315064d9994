/*
 * Stores offline, in two PlayerPrefs strings, the latest achievement progress and leaderboard
 * score per platform id. Each map is saved as "id&value;" pairs, so ids must not contain '&' or
 * ';'. Add reads the whole map, sets or replaces one entry and writes the map back. Clear deletes
 * the key, so the next Load returns an empty map.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class ProgressCache
{
    private const string ACHIEVEMENTS_CACHE = "AchievementsCache";
    private const string LEADERBOARDS_CACHE = "LeaderboardsCache";
    private const char ELEMENT_SEPARATOR = ';';
    private const char VALUE_SEPARATOR = '&';

    public static Dictionary<string, double> LoadAchievements()
    {
        if (PlayerPrefs.HasKey(ACHIEVEMENTS_CACHE))
        {
            return ParseAchievements(PlayerPrefs.GetString(ACHIEVEMENTS_CACHE));
        }

        return new Dictionary<string, double>();
    }

    /// <summary>
    /// Last write wins: adding 25 and then 40 for the same id leaves 40.
    /// </summary>
    public static void AddAchievement(string id, double value)
    {
        Dictionary<string, double> dictionary = LoadAchievements();
        if (dictionary.ContainsKey(id))
        {
            dictionary[id] = value;
        }
        else dictionary.Add(id, value);

        PlayerPrefs.SetString(ACHIEVEMENTS_CACHE, AchievementsToString(dictionary));
    }

    public static void ClearAchievementsCache()
    {
        if (PlayerPrefs.HasKey(ACHIEVEMENTS_CACHE))
        {
            PlayerPrefs.DeleteKey(ACHIEVEMENTS_CACHE);
        }
    }

    private static Dictionary<string, double> ParseAchievements(string data)
    {
        Dictionary<string, double> dictionary = new Dictionary<string, double>();
        string[] pairs, keyAndValue;

        // The trailing ';' leaves an empty last piece, which splits into one part and is skipped
        // by the length check.
        pairs = data.Split(ELEMENT_SEPARATOR);
        foreach (string pair in pairs)
        {
            keyAndValue = pair.Split(VALUE_SEPARATOR);
            if (keyAndValue.Length == 2)
                dictionary.Add(keyAndValue[0], System.Double.Parse(keyAndValue[1]));
        }

        return dictionary;
    }

    private static string AchievementsToString(Dictionary<string, double> dictionary)
    {
        string result = string.Empty;
        foreach (string key in dictionary.Keys)
        {
            // For example, {a: 25, b: 40} becomes "a&25;b&40;", in the dictionary's enumeration
            // order.
            result += string.Format("{0}{2}{1}{3}", key, dictionary[key].ToString(), VALUE_SEPARATOR, ELEMENT_SEPARATOR);
        }
        return result;
    }

    public static Dictionary<string, long> LoadLeaderboards()
    {
        if (PlayerPrefs.HasKey(LEADERBOARDS_CACHE))
        {
            return ParseLeaderboards(PlayerPrefs.GetString(LEADERBOARDS_CACHE));
        }

        return new Dictionary<string, long>();
    }

    /// <summary>
    /// Works like AddAchievement and keeps the latest score per id.
    /// </summary>
    public static void AddLeaderboards(string id, long value)
    {
        Dictionary<string, long> dictionary = LoadLeaderboards();
        if (dictionary.ContainsKey(id))
        {
            dictionary[id] = value;
        }
        else dictionary.Add(id, value);

        PlayerPrefs.SetString(LEADERBOARDS_CACHE, LeaderboardsToString(dictionary));
    }

    public static void ClearLeaderboardsCache()
    {
        if (PlayerPrefs.HasKey(LEADERBOARDS_CACHE))
        {
            PlayerPrefs.DeleteKey(LEADERBOARDS_CACHE);
        }
    }

    private static Dictionary<string, long> ParseLeaderboards(string data)
    {
        Dictionary<string, long> dictionary = new Dictionary<string, long>();
        string[] pairs, keyAndValue;

        pairs = data.Split(ELEMENT_SEPARATOR);
        foreach (string pair in pairs)
        {
            keyAndValue = pair.Split(VALUE_SEPARATOR);
            if (keyAndValue.Length == 2)
                dictionary.Add(keyAndValue[0], System.Int64.Parse(keyAndValue[1]));
        }

        return dictionary;
    }

    private static string LeaderboardsToString(Dictionary<string, long> dictionary)
    {
        string result = string.Empty;
        foreach (string key in dictionary.Keys)
        {
            result += string.Format("{0}{2}{1}{3}", key, dictionary[key].ToString(), VALUE_SEPARATOR, ELEMENT_SEPARATOR);
        }
        return result;
    }
}
