/*
 * Map screen for one stage that pages through mission packs: each pack has a container of points,
 * and every Init clears the old map buttons, sets the paging buttons' visibility and binds the
 * pack's points to the available missions.
 */
using UnityEngine;
using System.Collections.Generic;

public class StageScreen : UIScreenElement {
	public MissionStage stage;
	public MissionInfoScreen missionInfoScreen;
	public List<StageScreenPoint> stageScreenPoints;
	public GameObject[] pointContainers;
	/// <summary>
	/// One array per container, so index p holds the points of pack p; a container is needed for
	/// every pack index that can be reached.
	/// </summary>
	private readonly List<StageScreenPoint[]> stageScreenPoinsArr = new List<StageScreenPoint[]>();
	private List<MapButton> mapButtons;
	
	public UIButton nextPack;
	public UIButton prevPack;
	private int pack = -1;
	private Campaign campaign;

	void GetPointsArr() {
		foreach (GameObject container in pointContainers) {
			stageScreenPoinsArr.Add(container.GetComponentsInChildren<StageScreenPoint>());
		}
	}

	void Awake() {
		GetPointsArr();
		campaign = Campaign.Find();
		// Paging starts at the campaign's current pack.
		pack = campaign.GetCurrentPack();
		
		nextPack.onClicked += (a) => {
			pack++;
			Init();
		};
		
		prevPack.onClicked += (a) => {
			pack--;
			Init();
		};
	}

	public void Init() {
		MapButton[] buttons = GetComponentsInChildren<MapButton>();
		foreach (MapButton button in buttons) {
			Destroy(button.gameObject);
		}
		
		
		// With current pack 2 and max index 3, pack 0 hides prev and shows next, while pack 2
		// hides next because it equals the current pack.
		prevPack.show = pack > 0;
		nextPack.show = pack < campaign.maxPackIndex && pack != campaign.GetCurrentPack();
		
		List<MissionInfo> missions = campaign.GetAvailableMissionsByStage(stage, pack);
		// Unhooks every point first, since -= on an unhooked handler does nothing and this keeps
		// repeated Init calls from stacking handlers.
		foreach(StageScreenPoint screenPoint in stageScreenPoints) {
			screenPoint.onMissionSelected -= OnMissionSelected;
		}
		
		foreach (MissionInfo mission in missions) {
			foreach (StageScreenPoint screenPoint in stageScreenPoinsArr[pack]) {
				// Only points whose scene matches an available mission get a button and a
				// selection handler.
				if (screenPoint.scene == mission.scene) {
					screenPoint.Init(this, mission);
					screenPoint.onMissionSelected += OnMissionSelected;
				}
			}
		}
	}
	
	void OnMissionSelected(MissionInfo mission) {
		missionInfoScreen.Init(mission);
		screen.Show("MissionInfoDescription");
	}
}
