/*
 * Supplies scenario events from JSON. It prefers text stored in PlayerPrefs under key (such as
 * text WWWScenarioDataLoader saves under a link's name) and falls back to the bundled file.
 */
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;

public class PrefsScenarioDataProvider : ScenarioDataProvider
{
    public string key;
    public TextAsset file;
    public bool loadAtStart = false;
    public List<object> data;
    private void Start()
    {
        if (loadAtStart)
        {
            LoadData();
        }
    }
    public void LoadData()
    {
        if (PlayerPrefs.HasKey(key))
        {
            DeserializeData(PlayerPrefs.GetString(key));
        }
        else
        {
            DeserializeData(file.text);
        }
    }
    private void DeserializeData(string text)
    {
        Dictionary<string,object> dict = Json.Deserialize(text) as Dictionary<string, object>;
        // A root that is not an object, or a missing "events" key, leaves data null, so the
        // failure is logged and onDataReady is not raised.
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
    public override object GetEventData(int index)
    {
        // Lookups and counts treat unloaded data as empty.
        return data != null && data.Count > index ? data[index] : null;
    }
    public override int GetEventDataCount()
    {
        return data != null ? data.Count : 0;
    }
}
