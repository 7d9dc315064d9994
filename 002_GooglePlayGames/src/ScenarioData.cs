/*
 * Loads saved scenario event data through a provider, hands each record to the events whose id
 * matches, and then raises onDataReady. LoadData subscribes before it loads. A
 * PrefsScenarioDataProvider is keyed by the current mission's name when there is a current
 * mission.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ScenarioData : MonoBehaviour {

    public ScenarioEvent[] events;
    public ScenarioDataProvider dataProvider;
    public event Action<ScenarioData> onDataReady;

    protected MissionInfo currentMission {
        get {
            return Game.currentMission;
        }
    }

    public void LoadData() {
        if (dataProvider == null) return;
        dataProvider.onDataReady += OnDataReady;
        PrefsScenarioDataProvider prefsProvider = dataProvider as PrefsScenarioDataProvider;
        if (prefsProvider != null) {
            if (currentMission != null) 
                prefsProvider.key = currentMission.name;
            prefsProvider.LoadData();
        }
    }

    private void OnDataReady(ScenarioDataProvider provider) {
        int eventsCount = provider.GetEventDataCount();
        for (int i = 0; i < eventsCount; i++) {
            object data = dataProvider.GetEventData(i);
            int eventId = GetEventId(data);
            foreach (ScenarioEvent e in events) {
                // Every event with a matching id receives the record. A record without an id gets
                // -1 and matches only events whose id is -1.
                if (e.id == eventId) e.Deserialize(data);
            }
        }
        if (onDataReady != null) {
            onDataReady(this);
        }
    }

    private int GetEventId(object data) {

        Dictionary<string, object> pairs = data as Dictionary<string, object>;

        if (pairs != null && pairs.ContainsKey("id")) {
            // int.Parse throws if the id text is not an integer.
            return int.Parse(pairs["id"].ToString());
        }

        Debug.Log("Event ID not found.");
        return -1;

    }

}
