/*
 * Supplies scenario events parsed from a JSON text asset, reading the list under the "events" key
 * and notifying listeners only when that list is present.
 */
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;

public class FileScenarioDataProvider : ScenarioDataProvider
{
    public TextAsset file;
    public List<object> data;
    public bool loadAtStart = false;
    private void Start() 
    {
        if (loadAtStart)
        {
            LoadData();
        }
    }
    [ContextMenu("LoadData")]
    public void LoadData()
    {
        Dictionary<string, object> dict = Json.Deserialize(file.text) as Dictionary<string, object>;
        data = dict["events"] as List<object>;
        if (data != null)
        {
            NotifyOnDataReady();
        }
        else
        {
            Debug.Log("Deserialize failed.");
        }
    }
    public override object GetEventData(int index)
    {
        // An index at or past the end, or data that was never loaded, yields null instead of
        // throwing.
        return data != null && data.Count > index ? data[index] : null;
    }
    public override int GetEventDataCount()
    {
        return data != null ? data.Count : 0;
    }
}
