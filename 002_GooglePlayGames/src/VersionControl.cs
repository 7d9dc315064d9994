/*
 * Downloads a JSON manifest from url at startup and stores the campaign and scenes versions and
 * URLs in PlayerPrefs. The static properties read these back, defaulting to version 1 and an empty
 * URL. If the download fails and either version key was never saved, the bundled textFile is
 * parsed instead; otherwise the stored values stay. onCheckCompleted is raised after either path,
 * even when nothing was parsed.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

public class VersionControl : MonoBehaviour
{
    /// <summary>
    /// These are PlayerPrefs keys, so the values persist across sessions and a later failed check
    /// still sees the last stored versions.
    /// </summary>
    private const string CAMPAIGN_VERSION = "CampaignVersion";
    private const string CAMPAIGN_URL = "CampaignURL";
    private const string SCENES_VERSION = "ScenesVersion";
    private const string SCENES_URL = "ScenesURL";

    public string url;
    public TextAsset textFile;

    public event Action<VersionControl> onCheckCompleted;

    private WWW www;
    public static int scenesVersion
    {
        get
        {
            return PlayerPrefs.GetInt(SCENES_VERSION, 1);
        }

        set
        {
            PlayerPrefs.SetInt(SCENES_VERSION, value);
        }
    }

    public static string scenesURL
    {
        get
        {
            return PlayerPrefs.GetString(SCENES_URL, string.Empty);
        }

        set
        {
            PlayerPrefs.SetString(SCENES_URL, value);
        }
    }

    public static int campaignVersion
    {
        get
        {
            return PlayerPrefs.GetInt(CAMPAIGN_VERSION, 1);
        }

        set
        {
            PlayerPrefs.SetInt(CAMPAIGN_VERSION, value);
        }
    }

    public static string campaignURL
    {
        get
        {
            return PlayerPrefs.GetString(CAMPAIGN_URL, string.Empty);
        }

        set
        {
            PlayerPrefs.SetString(CAMPAIGN_URL, value);
        }
    }


    private IEnumerator Start()
    {
        Debug.Log("Check version control : " + url);

        www = new WWW(url);
        yield return www;

        if (www.error != null)
        {
            Debug.Log(www.error);
            // Falls back to the local file only when an earlier run has not stored both versions;
            // a saved pair takes precedence.
            if (!PlayerPrefs.HasKey(SCENES_VERSION) || !PlayerPrefs.HasKey(CAMPAIGN_VERSION))
            {
                if (textFile != null)
                {
                    Debug.Log("Load data from local file [" + textFile.name + "]");
                    ParseData(textFile.text);
                }
            }
        }
        else
        {
            Debug.Log("Download completed.");
            ParseData(www.text);
        }

        if (onCheckCompleted != null)
        {
            onCheckCompleted(this);
        }
    }

    private void ParseData(string data)
    {
        // Input that is not a top-level JSON object yields null and leaves every stored value
        // unchanged.
        Dictionary<string, object> deserialized = Json.Deserialize(data) as Dictionary<string, object>;

        if (deserialized == null)
        {
            return;
        }

        if (deserialized.ContainsKey("campaign"))
        {
            // Each key is optional and applied on its own. Values go through ToString and
            // Int32.Parse, so both 3 and "3" parse, while a non-integer throws FormatException.
            campaignVersion = Int32.Parse(deserialized["campaign"].ToString());
            Debug.Log("Campaign version : " + campaignVersion);
        }

        if (deserialized.ContainsKey("campaign_url"))
        {
            campaignURL = deserialized["campaign_url"].ToString();
            Debug.Log("Campaign url : " + campaignURL);
        }

        if (deserialized.ContainsKey("scenes"))
        {
            scenesVersion = Int32.Parse(deserialized["scenes"].ToString());
            Debug.Log("Scenes version : " + scenesVersion);
        }

        if (deserialized.ContainsKey("scenes_url"))
        {
            scenesURL = deserialized["scenes_url"].ToString();
            Debug.Log("Scenes url : " + scenesURL);
        }
    }
}
