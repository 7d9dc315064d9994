/*
 * Waits for the version check, downloads the campaign asset bundle if none is loaded yet, then
 * returns the UI to the main screen. Both download callbacks store the result in
 * Campaign.assetBundle (null on failure), remove the loader, show "Main" and raise
 * onUpdateFinished.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CampaignUpdater : MonoBehaviour
{
    public VersionControl versionControl;
    public UIScreen screen;
    public event Action<CampaignUpdater> onUpdateFinished;
    private void Start()
    {
        // Subscribes before showing the waiting screen so that the check result is not missed.
        versionControl.onCheckCompleted += OnVersionControlCheckCompleted;
        screen.Show("Waiting");
        WaitingScreen.SetInfo(LocalizationManager.GetCommonDataByKey("update_check_text").title);
    }

    private void OnVersionControlCheckCompleted(VersionControl versionControl)
    {
        if (Campaign.assetBundle == null)
        {
            AssetBundleLoader loader = Campaign.DownloadCampaign(VersionControl.campaignURL, VersionControl.campaignVersion);
            loader.onLoaded += OnLoaded;
            loader.onFailed += OnFailed;
        }
        else
        {
            // When a bundle is already loaded, no download starts and onUpdateFinished is not
            // raised.
            screen.Show("Main");
        }
    }

    private void OnFailed (AssetBundleLoader loader)
    {
        Campaign.assetBundle = null;
        loader.Remove();
        screen.Show("Main");
        Debug.Log("Campaign update failed");
        if (onUpdateFinished != null)
        {
            onUpdateFinished(this);
        }
    }

    private void OnLoaded(AssetBundleLoader loader)
    {
        Campaign.assetBundle = loader.assetBundle;
        loader.Remove();
        screen.Show("Main");
        Debug.Log("Campaign update completed");
        if (onUpdateFinished != null)
        {
            onUpdateFinished(this);
        }
    }
}
