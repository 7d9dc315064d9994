/*
 * Downloads an asset bundle, or takes it from the cache, for the given url and version, then
 * raises onLoaded or onFailed. Update watches progress and raises onTimeout once progress has not
 * moved for longer than timeout seconds of real time. LoadAssetBundle creates a GameObject that
 * carries the loader. Start runs later, not inside AddComponent, so handlers added right after
 * that call are already in place when results arrive.
 */
using UnityEngine;
using System.Collections;
using System;

public class AssetBundleLoader : MonoBehaviour
{
  public string url;
  public int version;

  public AssetBundle assetBundle { get; private set; }
  public string error { get; private set; }
  public float progress
  {
    get { return www.progress; }
  }

  public event Action<AssetBundleLoader> onLoaded;
  public event Action<AssetBundleLoader> onFailed;
  public event Action<AssetBundleLoader> onTimeout;

  private WWW www;
  private float timeoutTimer = 0f;
  public float timeout = 60f;
  private float prevProgress = 0f;
  private float lastTime = 0f;

  private IEnumerator Start()
  {
    lastTime = Time.realtimeSinceStartup;
    while (!Caching.ready)
      yield return null;

    www = WWW.LoadFromCacheOrDownload(url, version);
    while (!www.isDone)
      yield return www;

    if (www.error != null)
    {
      Debug.LogError(www.error);
      error = www.error;
      
      if (onFailed != null)
        onFailed(this);
    }
    else
    {
      Debug.Log("Download completed.");
      assetBundle = www.assetBundle;

      if (onLoaded != null)
        onLoaded(this);
    }
  }

  private void Update()
  {
    if (www != null && !www.isDone)
    {
      if (prevProgress != progress)
      {
        prevProgress = progress;
        timeoutTimer = 0;
      }
      else
      {
        // Adds the real time since the previous frame. For example, if progress is stuck for 61
        // frames of 1 s each, the default 60 is passed and onTimeout fires; it fires again on
        // every later frame while progress stays stuck.
        timeoutTimer += Time.realtimeSinceStartup - lastTime;
        if (timeoutTimer > timeout)
        {
          if (onTimeout != null)
          {
            onTimeout(this);
          }
        }
      }
    }

    lastTime = Time.realtimeSinceStartup;
  }
  
  private void OnApplicationPause(bool pause)
  {
    if (!pause)
    {
      // Resets the reference time after resuming, so the paused span is not counted as stall time.
      lastTime = Time.realtimeSinceStartup;
    }
  }

  public static AssetBundleLoader LoadAssetBundle(string url, int version)
  {
    GameObject go = new GameObject("AssetBundleLoader");
    AssetBundleLoader assetBundleLoader = go.AddComponent<AssetBundleLoader>();
    assetBundleLoader.url = url;
    assetBundleLoader.version = version;
    return assetBundleLoader;
  }
  
  public void Remove()
  {
    Destroy(gameObject);
  }
}
