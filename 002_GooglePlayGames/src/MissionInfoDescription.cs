/*
 * Shows the details of the mission passed to Init: the title with its level number, the task, the
 * cash and experience rewards, and an icon chosen by mission type. Accept shows the Loading screen
 * and loads that mission, cancel returns to the previous screen, and info opens the equipment
 * screen. Init must run before accept is pressed, because the accept handler uses the stored
 * mission.
 */
using UnityEngine;

public class MissioninfoDescription : UIScreenElement {
	public MissionInfoEquipment equipment;
	public UIIndicator icon;
	public UIText titleText;
	public UIText taskText;
	public UILayer equipmentLayer;
	public UIText rewardCashText;
	public UIText rewardExpText;
	public UIButton acceptButton;
	public UIButton cancelButton;
	public UIButton infoButton;

	private MissionInfo mission;

	void Start() {
		acceptButton.onClicked += delegate(UIButton a) {
			screen.Show("Loading");
			mission.Load();
		};
		cancelButton.onClicked += delegate(UIButton a) {
			screen.Back();
		};
		infoButton.onClicked += delegate(UIButton a) {
			screen.Show("MissionInfoEquipment");
		};
	}

	public void Init(MissionInfo missionInfo) {
		mission = missionInfo;

		titleText.text = string.Format("m{0}: {1}", mission.level, mission.title);
		taskText.text = mission.task;
		rewardCashText.text = string.Format("+{0}", mission.moneyReward.count);
		rewardExpText.text = string.Format("+{0}", mission.expReward);

		icon.SetState((int)mission.type);
	}

	public override void ViewDidAppear() {
		// The equipment layer appears only when the equipment element reports at least one
		// recommended item.
		equipmentLayer.show = equipment.recommendedItems > 0 ? true : false;
	}
}
