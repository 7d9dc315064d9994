/*
 * Supplies scenario events downloaded from url as JSON. LoadData only starts the request;
 * FixedUpdate waits for it to finish. On success it caches the text in PlayerPrefs under the url
 * and parses it. On error it parses the cached copy if one exists, or else the bundled
 * defaultFile.
 */
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;

public class WWWScenarioDataProvider : ScenarioDataProvider
{
    public string url = "https://scenarios.example/Robot/Scenarios/Scenario0.txt";
    public bool loadAtStart = false;
    public TextAsset defaultFile;
    public List<object> data;

    WWW www;
    private void Start() 
    {
        if (loadAtStart)
        {
            LoadData();
        }
    }

	public void LoadData () 
    {
        www = new WWW(url);
	}
    private void FixedUpdate()
    {
        if (www != null && www.isDone)
        {
            if (www.error != null)
            {
                Debug.Log("Downloading data error : " + www.error);
                if (PlayerPrefs.HasKey(url))
                {
                    Debug.Log("Restored from PlayerPrefs.");
                    DeserializeData(PlayerPrefs.GetString(url));
                }
                else
                {
                    Debug.Log("Restoring from PlayerPrefs failed.");
                    DeserializeData(defaultFile.text);
                }
            }
            else
            {
                Debug.Log("Downloading data complete.");
                string text = www.text;
                PlayerPrefs.SetString(url, text);
                DeserializeData(text);
            }
            // Clearing the request means each download is handled once; another LoadData call is
            // needed to fetch again.
            www = null;
        }
    }
    private void DeserializeData(string text)
    {
        Dictionary<string, object> dict = Json.Deserialize(text) as Dictionary<string, object>;
        // A root that is not an object, or a missing "events" key, leaves data null, so only a log
        // line results and onDataReady is not raised.
        data = dict != null && dict.ContainsKey("events") ? dict["events"] as List<object> : null;
        if (data != null)
        {
            Debug.Log("Deserialize succeed.");
            NotifyOnDataReady();
        }
        else
        {
            Debug.Log("Deserialize failed.");
        }
    }
    #region implemented abstract members of ScenarioDataProvider

    public override object GetEventData(int index)
    {
        // Out-of-range indices and unloaded data give null.
        return data != null && data.Count > index ? data[index] : null;
    }

    public override int GetEventDataCount()
    {
        return data != null ? data.Count : 0;
    }

    #endregion
}
