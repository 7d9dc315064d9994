/*
 * Holds the MissionInfo components under a campaign prefab and groups them into packs by the name
 * of each mission's parent object. Find loads the prefab from assetBundle when set, otherwise from
 * Resources, and fills the packs the first time. Pack queries read those groups, while completion
 * comes from each mission's PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Campaign : MonoBehaviour {
	
	const int EPISODES_COUNT = 7;
	
	public List<MissionInfo> missions = new List<MissionInfo>();
	public List<List<MissionInfo>> missionPacks = new List<List<MissionInfo>>();
	
	public static AssetBundle assetBundle;
	
	public int completedMissionCount {
		get {
			int count = 0;
			foreach (MissionInfo mission in missions) {
				if (mission.complete)
					count++;
			}
			return count;
		}
	}
	
	public void LoadMission(string missionName) {
		foreach (MissionInfo mission in missions) {
			if (mission.name == missionName) {
				// Stores a clone of the first mission with that name. With no match,
				// Game.currentMission is left as it was.
				Game.currentMission = mission.Instantiate();
				break;
			}
		}
	}
	
	public List<MissionInfo> GetAvailableMissionsByStage(MissionStage stage, int pack = -1) {
		List<MissionInfo> list = new List<MissionInfo>();
		// A pack index below 0 or past the last pack searches every mission instead.
		if (pack < 0 || missionPacks.Count <= pack) {
			foreach (MissionInfo mission in missions) {
				// Condition runs with its default argument, so every mission listed in prev must
				// be complete.
				if (mission.stage == stage && mission.Condition()) {
					list.Add(mission);
				}
			}
		} else {
			foreach (MissionInfo mission in missionPacks[pack]) {
				if (mission.stage == stage && mission.Condition()) {
					list.Add(mission);
				}
			}
		}
		return list;
	}
	
	public MissionInfo GetMissionByName(string name) {
		foreach (MissionInfo mission in missions) {
			if (mission.name.Equals(name)) {
				return mission;
			}
		}
		return null;
	}
	
	[ContextMenu ("Get missions")]
	public void GetMissions() {
		// Appends without clearing, so running it twice lists every mission twice.
		missions.AddRange(GetComponentsInChildren<MissionInfo>());
	}
	
	public void GetMissionPacks() {
		// Groups are built only while missionPacks is empty, so repeated Find calls do not
		// duplicate them.
		if(missionPacks.Count == 0) {
			for(int i = 0; i < packNames.Length; i++) {
				missionPacks.Add(new List<MissionInfo>());
			}
			
			foreach(MissionInfo mission in missions) {
				// The parent's name picks the pack by its position in packNames.
				int index = System.Array.IndexOf( packNames , mission.transform.parent.name);
				missionPacks[index].Add(mission);
			}
		}
	}
	
	static readonly string[] packNames = new string[] {
		"e01",
		"e02",
		"e03",
		"e04",
		"e05",
		"e06",
		"m99"
	};
	
	public int maxPackIndex  {
		get {
			// Seven names give 6.
			return packNames.Length - 1;
		}
	}
	
	public static Campaign Find() {
		GameObject campaignObject = assetBundle != null ? assetBundle.Load("Campaign", typeof(GameObject)) as GameObject : Resources.Load("Campaign") as GameObject;
		if (campaignObject) {
			Campaign campaign = campaignObject.GetComponent<Campaign>();
			
			campaign.GetMissionPacks();
		}
		return campaignObject != null ? campaignObject.GetComponent<Campaign>() : null;
	}
	
	public static AssetBundleLoader DownloadCampaign(string url, int version) {
		return AssetBundleLoader.LoadAssetBundle(url, version);
	}
	
	public int GetCurrentPack() {
		
		// Returns the first pack that holds an incomplete mission. With packs 0 and 1 complete and
		// one mission in pack 2 not, the result is 2. When all packs are complete it is the last
		// pack, and with no packs it is -1.
		int packIndex = -1;
		for(int i = 0; i < missionPacks.Count; i++) {
			var packGroup = missionPacks[i].Where(e => e.complete);
			
			if(missionPacks[i].Count > packGroup.Count()) {
				packIndex = i;
				break;
			}
		}
		
		if(packIndex == -1) {
			packIndex = missionPacks.Count - 1;
		}
		return packIndex;
	}
}
