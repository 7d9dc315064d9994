/*
 * Lets the player step through the campaign's missions one or ten at a time, shows the chosen
 * mission's details and starts it. missionIndex is one-based and kept between 1 and the mission
 * count. Every step goes through UpdateIndex, which rebuilds the index text and the arrow buttons,
 * and then through LoadMissionInfo for the details. Accepting loads the scene at once when it is
 * available; otherwise the level pack is downloaded first.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionSelectScreen : UIScreenElement {
	public UIText titleText;
	public UIText taskText;
	public UIContainer reward;
	public UIText rewardCashText;
	public UIText rewardExpText;
	public UIButton acceptMission;
	public UIButton cancelMission;
	public UIButton nextMissionOneButton;
	public UIButton prevMissionOneButton;
	public UIButton nextMissionDecButton;
	public UIButton prevMissionDecButton;
	public UIText missionText;

	private Campaign campaign;
	private MissionInfo mission;

	/// <summary>
	/// One-based position in campaign.missions. It starts at 0 and becomes 1 on the first
	/// ViewDidAppear, which calls UpdateIndex(0).
	/// </summary>
	private int missionIndex;

	private AssetBundleLoader loader;

	void Start() {
		campaign = Campaign.Find();
		acceptMission.onClicked += OnMissionAccepted;
		cancelMission.onClicked += OnMissionCanceled;
		nextMissionOneButton.onClicked += delegate(UIButton a) { UpdateIndex(1); };
		nextMissionDecButton.onClicked += delegate(UIButton a) { UpdateIndex(10); };
		prevMissionOneButton.onClicked += delegate(UIButton a) { UpdateIndex(-1); };
		prevMissionDecButton.onClicked += delegate(UIButton a) { UpdateIndex(-10); };
	}

	private void UpdateIndex(int offset) {
		// Example: with 25 missions at index 20, pressing +10 gives 30, which is clamped to 25;
		// that also hides both next buttons.
		missionIndex = Mathf.Clamp(missionIndex + offset, 1, campaign.missions.Count);
		missionText.text = missionIndex.ToString();

		nextMissionOneButton.show = nextMissionDecButton.show = (missionIndex < campaign.missions.Count);
		prevMissionOneButton.show = prevMissionDecButton.show = (missionIndex > 1);

		LoadMissionInfo();
	}

	private void LoadMissionInfo() {
		mission = campaign.missions[missionIndex - 1];
		// An empty slot in the mission list hides the title, the task, the reward, and the accept
		// and cancel buttons.
		if(mission) {
			titleText.text = string.Format("m{0}: {1}", mission.level, mission.title);
			taskText.text = mission.task;
			rewardCashText.text = string.Format("+{0}", mission.moneyReward.count);
			rewardExpText.text = string.Format("+{0}", mission.expReward);

			ShowControls(true);
		} else {
			ShowControls(false);
		}
	}
	
	void OnMissionAccepted(UIButton btn) {
		LoadMission(mission);
	}

	void LoadMission(MissionInfo mission) {

		// The download is skipped when the scene can be found or when a level pack bundle is
		// already held from an earlier download.
		if(LevelLoader.CheckScene(mission.scene.ToString()) || LevelLoader.assetBundle != null) {
			screen.Show("Loading");
			mission.Load();
		} else {
			screen.Show("WaitingMissions");

			loader = LevelLoader.DownloadLevelPack( VersionControl.scenesURL, VersionControl.scenesVersion );

			loader.onLoaded += delegate( AssetBundleLoader a ){
				screen.Show("Loading");
				mission.Load();
				// Keeping the bundle lets later accepted missions take the direct branch above.
				LevelLoader.assetBundle = loader.assetBundle;
				loader.Remove();
			};

			// On failure or timeout the waiting screen is left and the loader is removed; the
			// mission is not started.
			loader.onFailed += delegate( AssetBundleLoader a )
			{
				screen.Back();
				loader.Remove();
			};

			loader.onTimeout += delegate( AssetBundleLoader a )
			{
				screen.Back();
				loader.Remove();
			};
		}
	}

	void OnMissionCanceled(UIButton btn) {
		screen.Back();
	}

	private void ShowControls(bool visible) {
		titleText.show = cancelMission.show = acceptMission.show = reward.show = taskText.show = visible;
	}

	public override void ViewDidAppear() {
		UpdateIndex(0);
	}
}
