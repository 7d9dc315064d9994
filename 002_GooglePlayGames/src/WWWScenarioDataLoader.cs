/*
 * Downloads a list of named links one after another and stores each response text in PlayerPrefs
 * under the link's name; the object survives scene changes. LoadData queues every link and starts
 * the chain. Each completion or failure of the attached WWWFileLoader starts the next link, and an
 * empty queue raises onLoadingFinished and closes the loader.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WWWScenarioDataLoader : MonoBehaviour
{
    [Serializable]
    public class Link
    {
        public string name;
        public string url;
    }
    private Queue<Link> queue = new Queue<Link>();
    public Link[] links;
    public bool loadAtStart = false;
    private WWWFileLoader fileLoader;
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
    private void Start() 
    {
        if (loadAtStart)
        {
            LoadData();
        }
    }
	public void LoadData() 
    {
        // Closing destroys the loader component, which Unity then compares equal to null, so a
        // later LoadData attaches and subscribes a fresh one.
        if (fileLoader == null)
        {
            fileLoader = gameObject.AddComponent<WWWFileLoader>();
            fileLoader.onLoadCompleted += OnLoadCompleted;
            fileLoader.onLoadFailed += OnLoadFailed;
        }
        queue.Clear();
        foreach (Link link in links)
        {
            queue.Enqueue(link);
        }
        LoadNext();
    }
    private Link activeLink;
    private void LoadNext()
    {
        if (queue.Count > 0)
        {
            activeLink = queue.Dequeue();            
            fileLoader.Load(activeLink.url);
            if (onProgressUpdated != null) 
                onProgressUpdated(this, progress);
        }
        else
        {
            if (onLoadingFinished != null) 
                onLoadingFinished(this);
            fileLoader.Close();
        }
    }
    private void OnLoadFailed(WWWFileLoader loader, string error)
    {
        Debug.Log("Load failed. " + error);
        LoadNext();
    }
    private void OnLoadCompleted(WWWFileLoader loader, WWW www)
    {
        Debug.Log("Load completed.");
        PlayerPrefs.SetString(activeLink.name, www.text);
        LoadNext();
    }
    public event System.Action<WWWScenarioDataLoader> onLoadingFinished;
    public float progress
    {
        // Counts links already dequeued and is reported as each download starts. For example, with
        // 4 links, starting the first gives 1 - 3/4 = 0.25.
        get { return 1f - (float)queue.Count / (float)links.Length; }
    }

    public event System.Action<WWWScenarioDataLoader, float> onProgressUpdated;

    public static WWWScenarioDataLoader current
    {
        get
        {
            // Looks up the object named "DataLoader" on each access.
            GameObject go = GameObject.Find("DataLoader");
            return go != null ? go.GetComponent<WWWScenarioDataLoader>() : null;
        }
    }
}
