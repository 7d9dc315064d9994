/*
 * Component describing one mission: stage, type, scene, prerequisites and rewards are set on the
 * object, and title and task are looked up by the object's name. Completion and play count live in
 * PlayerPrefs under keys built from that name, so renaming a mission object loses its saved
 * progress.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionInfo : MonoBehaviour {
	public const char SEPARATOR = ':';
	public MissionStage stage;
	public MissionType type;
	
	public Scene scene;
	
	public List<MissionInfo> prev;
	
	public Money.Type moneyType;
	public int moneyCount; 
	
	public Money moneyReward {
		get {
			return new Money(moneyType, moneyCount);
		}
		set {
			moneyType = value.type;
			moneyCount = value.count;
		}
	}
	
	public int expReward;
	
	public int level;
	
	public int ehp;
	
	public List<MissionEquipment> equipmentItems;
	
	public string title {
		get {
			return LocalizationManager.GetMissionDataByKey(name).title;
		}
	}
	
	public string task {
		get {
			return LocalizationManager.GetMissionDataByKey(name).task;
		}
	}
	
	static MissionInfo missionInfoCache;
	
	public static MissionInfo current {
		get {
			if(missionInfoCache == null) {
				// Cached after the first hit. FindObjectOfType returns one loaded MissionInfo, not
				// a chosen one.
				missionInfoCache = Object.FindObjectOfType(typeof(MissionInfo)) as MissionInfo;	
			}
			return missionInfoCache;
		}
	}

	string completeKey {
		// A mission named m1 is stored under "m1.complete".
		get { return string.Format("{0}.complete", name); }
	}

	public bool complete { 
		// Any stored value above 0 counts as complete; the setter writes only 1 or 0.
		get { return PlayerPrefs.GetInt(completeKey, 0) > 0 ? true : false; }
		set {
			Debug.Log(string.Format("{0}:{1}", name, value));
			PlayerPrefs.SetInt(completeKey, value == false ? 0 : 1);
		}
	}

	string playTimesKey {
		get { return string.Format("{0}.playTimes", name); }
	}

	public int playTimes { 
		get { return PlayerPrefs.GetInt(playTimesKey, 0); }
		set { PlayerPrefs.SetInt(playTimesKey, value); }
	}
	
	/// <summary>
	/// With the default -1, every mission in prev must be complete, and an empty prev passes. Any
	/// other pack value returns true without checks.
	/// </summary>
	public bool Condition(int pack = -1) {
		if(pack == -1) {
			foreach (MissionInfo mission in prev) {
				if (!mission.complete) {
					return false;
				}
			}
		}
		
		return true;
	}
	
	public void Load() {
		LevelLoader.Load(this.scene.ToString(), this.name);
	}
	
	public MissionInfo Instantiate() {
		GameObject clone = (GameObject) Object.Instantiate(gameObject);
		// Unity names clones with a "(Clone)" suffix, so the name is restored to keep the
		// PlayerPrefs keys and localization lookups matching.
		clone.name = name;
		return clone.GetComponent<MissionInfo>();
	}
}
