/*
 * Tests the campaign map and the mission picker by building their UI in code on the Campaign
 * prefab, then clicking buttons and reading screen states, texts and PlayerPrefs. OpenMap and
 * OpenPicker each store the built UIScreen in screen, and OpenMap also fills stage, description,
 * equipment and armory, which the tests read afterwards. Tests mark missions done by setting
 * "<mission>.complete" keys in PlayerPrefs, before the map opens or between clicks. Opening a
 * mission and cancelling rebuilds the map buttons, which is how later keys take effect. OpenMap
 * lays out seven pack containers, each with one point per Scene value from Tutorial to Battle4.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The campaign map (job 8) and the free mission picker (job 9) in the Menu scene, on the Campaign
/// prefab (m00..m04 in pack e01, each needing the one before).
/// </summary>
public class CampaignMapTests : ShopTest {

	/// <summary>
	/// Set by both OpenMap and OpenPicker; the element fields below are filled only by OpenMap.
	/// </summary>
	UIScreen screen;
	StageScreen stage;
	MissioninfoDescription description;
	MissionInfoEquipment equipment;
	Armory armory;

	[Fact]
	public void AMapButtonOpensTheMissionAndAcceptLoadsItsScene () {
		// With m00 complete, m01 becomes reachable, so the map shows two buttons and index 1 is
		// m01.
		PlayerPrefs.SetInt("m00.complete", 1);
		OpenMap();

		Click(MapButtons[1].button);
		Assert.Equal("MissionInfoDescription", screen.currentState);
		// The title joins the mission number ("m1") with its localized title.
		Assert.Equal("m1: Hold the line", description.titleText.text);
		Assert.Equal("Survive every enemy wave.", description.taskText.text);
		Assert.Equal("+300", description.rewardCashText.text);
		Assert.Equal("+100", description.rewardExpText.text);

		// Accept stores the scene and mission names, switches to Loading and loads Battle1 within
		// this click, with no engine step.
		Click(description.acceptButton);
		Assert.Equal("Loading", screen.currentState);
		Assert.Equal("Battle1", PlayerPrefs.GetString("SceneName"));
		Assert.Equal("m01", PlayerPrefs.GetString("MissionName"));
		Assert.Equal("Battle1", Application.loadedLevelName);
	}

	[Fact]
	public void CompletedMissionsUnlockTheNextAndPackArrowsStopAtTheCurrentPack () {
		PlayerPrefs.SetInt("m00.complete", 1);
		OpenMap();
		// Only m00 and m01 are shown, and both arrows stay hidden because pack e01 is not yet
		// complete.
		Assert.Equal(2, MapButtons.Length);
		Assert.False(stage.prevPack.show);
		Assert.False(stage.nextPack.show);

		PlayerPrefs.SetInt("m01.complete", 1);
		// Opening a mission and cancelling returns to "Missions" with the buttons rebuilt from the
		// new keys: m00 through m02 now give three buttons.
		Click(MapButtons[0].button);
		Click(description.cancelButton);
		Assert.Equal("Missions", screen.currentState);
		Assert.Equal(3, MapButtons.Length);
		// The not-complete effect is hidden on the finished m00 and shown on m02, which is not yet
		// done.
		Assert.False(MapButtons[0].effect.show);
		Assert.True(MapButtons[2].effect.show);

		for (int i = 2; i <= 4; i++)
			PlayerPrefs.SetInt("m0" + i + ".complete", 1);
		Click(MapButtons[0].button);
		Click(description.cancelButton);
		// With m00 to m04 complete, pack e01 is done and the next-pack arrow appears.
		Assert.True(stage.nextPack.show);
		// Six clicks move from the first container to the seventh and last. There the next arrow
		// hides, the previous one shows, and no map buttons are present because that pack holds no
		// missions.
		for (int pack = 1; pack <= 6; pack++)
			Click(stage.nextPack);
		Assert.False(stage.nextPack.show);
		Assert.True(stage.prevPack.show);
		Assert.Empty(MapButtons);
	}

	[Fact]
	public void RecommendedGearIsGreenWhenMetRedWhenNotAndOpensTheArmoryOnIt () {
		PlayerPrefs.SetInt("m00.complete", 1);
		OpenMap();
		Click(MapButtons[1].button);
		Assert.True(description.equipmentLayer.show);

		Click(description.infoButton);
		Assert.Equal("MissionInfoEquipment", screen.currentState);
		// "Lv.1/2" in red marks the machine gun row as not met, and "Lv.1/1" in green marks the
		// head row as met.
		UICMissioninfoItem mgun = Row(0), head = Row(1);
		Assert.Equal("Lv.1/2", mgun.titleText.text);
		Assert.Equal(Game.RedColor, mgun.titleText.color);
		Assert.Equal("Lv.1/1", head.titleText.text);
		Assert.Equal(Game.GreenColor, head.titleText.color);
		// The met row's button is disabled, while the unmet row still opens the Armory.
		Assert.True(equipment.itemButtons[1].disable);

		Click(equipment.itemButtons[0]);
		Assert.Equal("Armory", screen.currentState);
		// The Armory opens on the clicked item and shows its localized title.
		Assert.Equal(LocalizationManager.GetItemDataByKey("MGun").title, armory.armoryItem.titleText.text);
	}

	[Fact]
	public void ThePickerStepsThroughEveryMissionAndLoadsTheChosenOneWithoutPrerequisites () {
		MissionSelectScreen picker = OpenPicker();
		// The chosen mission's scene is not held locally, so accepting downloads the level pack first.
		LevelLoader.Find().cachedLevels.Remove("Battle3");
		VersionControl.scenesURL = "http://localhost/s2.unity3d";
		AssetBundle pack = AssetBundle.Register(VersionControl.scenesURL);
		// The number shown is 1-based, so "1" is m00.
		Assert.Equal("1", picker.missionText.text);

		// Jumping by ten stops at the last of the five missions, showing "5" (m04) and hiding this
		// button. One step back then gives m03, titled "m3: ...".
		Click(picker.nextMissionDecButton);
		Assert.Equal("5", picker.missionText.text);
		Assert.False(picker.nextMissionDecButton.show);
		Click(picker.prevMissionOneButton);
		Assert.Equal("m3: " + LocalizationManager.GetMissionDataByKey("m03").title, picker.titleText.text);

		Click(picker.acceptMission);
		// The missing level pack is downloaded first, and one step later the screen moves to
		// Loading with that bundle held by LevelLoader.
		Assert.Equal("WaitingMissions", screen.currentState);
		Engine.Step();
		Assert.Equal("Loading", screen.currentState);
		Assert.Same(pack, LevelLoader.assetBundle);
		// LevelLoader.assetBundle is static, so it is cleared to keep the bundle from reaching
		// later tests.
		LevelLoader.assetBundle = null;
		Assert.Equal("m03", PlayerPrefs.GetString("MissionName"));
		Assert.Equal("Battle3", Application.loadedLevelName);
	}

	[Fact]
	public void AMissionWhoseSceneTheBuildHoldsLoadsWithoutADownload () {
		MissionSelectScreen picker = OpenPicker();
		// One step forward chooses m01, whose Battle1 stays in the cached levels.
		Click(picker.nextMissionOneButton);

		Click(picker.acceptMission);
		Assert.Equal("Loading", screen.currentState);
		// No pack is downloaded, so the bundle stays null and Battle1 loads straight away.
		Assert.Null(LevelLoader.assetBundle);
		Assert.Equal("m01", PlayerPrefs.GetString("MissionName"));
		Assert.Equal("Battle1", Application.loadedLevelName);
	}

	/// <summary>
	/// The free mission picker on the Campaign and LevelLoader prefabs, no level pack held yet; shows
	/// "Picker" after the first frame.
	/// </summary>
	MissionSelectScreen OpenPicker () {
		Engine.levelNames = Enum.GetNames(typeof(Scene));
		// The static bundle is cleared before the LevelLoader prefab is made, so the picker starts
		// without a held level pack.
		LevelLoader.assetBundle = null;
		Prefabs.LevelLoader();
		Scenes.Localization();
		Prefabs.Campaign();
		UIManager manager = Scenes.UI();
		MissionSelectScreen picker = Scenes.ScreenElement<MissionSelectScreen>("Picker", manager);
		picker.titleText = Text("Title", picker.view);
		picker.taskText = Text("Task", picker.view);
		picker.missionText = Text("Number", picker.view);
		picker.reward = Make<UIContainer>("Reward", picker.view);
		picker.rewardCashText = Text("Cash", picker.reward);
		picker.rewardExpText = Text("Exp", picker.reward);
		picker.acceptMission = Scenes.Button("Accept", picker, -150);
		picker.cancelMission = Scenes.Button("Cancel", picker, -100);
		picker.nextMissionOneButton = Scenes.Button("Next1", picker, 0);
		picker.prevMissionOneButton = Scenes.Button("Prev1", picker, 50);
		picker.nextMissionDecButton = Scenes.Button("Next10", picker, 100);
		picker.prevMissionDecButton = Scenes.Button("Prev10", picker, 150);
		// "WaitingMissions" and "Loading" have no elements; they only give the picker states to
		// switch to while it downloads and loads.
		screen = Screen(new UIScreen.State("Picker", picker), new UIScreen.State("WaitingMissions"), new UIScreen.State("Loading"));
		// One frame runs before the picker state is shown.
		Engine.Step();
		screen.Show("Picker");
		return picker;
	}

	MapButton[] MapButtons {
		// The buttons are looked up again on every read, so counts reflect the map as it is after
		// each rebuild.
		get { return stage.GetComponentsInChildren<MapButton>(); }
	}

	UICMissioninfoItem Row (int index) {
		// The casts match how OpenMap builds each row: a UIButtonCustom whose content is a
		// UICMissioninfoItem.
		return (UICMissioninfoItem)((UIButtonCustom)equipment.itemButtons[index]).content;
	}

	/// <summary>
	/// The Menu scene's map: the mission screen and stage 1 (a point for each mission scene in each
	/// of the seven pack containers, pack arrows at y 150/200), the mission info description and
	/// equipment (five recommended-item rows) and the Armory; shows "Missions" after the first frame.
	/// The UI stays inactive while it is built, so StageScreen.Awake sees its fields. "Missions" lists
	/// the stage first: it is shown before the mission screen's ViewDidAppear sets the pack arrows,
	/// as when the stage lies under the mission screen.
	/// </summary>
	void OpenMap () {
		Engine.levelNames = Enum.GetNames(typeof(Scene));
		// The static stage index is reset so the map opens on stage 1, whatever an earlier test
		// left behind.
		Game.currentStageIndex = 0;
		Scenes.Localization();
		Services();
		Prefabs.Campaign();
		UIManager manager = Scenes.UI();
		manager.gameObject.active = false;

		MissionScreen missions = Element<MissionScreen>("Missions", manager);
		missions.backButton = Scenes.Button("Back", missions, -200);
		missions.armoryButton = Scenes.Button("ToArmory", missions, -160);
		missions.prevButton = Scenes.Button("PrevStage", missions, -120);
		missions.nextButton = Scenes.Button("NextStage", missions, -80);

		description = Element<MissioninfoDescription>("Description", manager);
		description.icon = Make<UIIndicator>("Icon", description.view);
		description.titleText = Text("Title", description.view);
		description.taskText = Text("Task", description.view);
		description.rewardCashText = Text("Cash", description.view);
		description.rewardExpText = Text("Exp", description.view);
		description.equipmentLayer = Make<UILayer>("Gear", description.view);
		description.acceptButton = Scenes.Button("Accept", description, -100);
		description.cancelButton = Scenes.Button("Cancel", description, -50);
		description.infoButton = Scenes.Button("Info", description, 0);

		equipment = Element<MissionInfoEquipment>("Equipment", manager);
		equipment.backButton = Scenes.Button("Back", equipment, -200);
		equipment.itemButtons = new List<UIButton>();
		// Five rows, 50 units apart, run from y 100 down to y -100.
		for (int i = 0; i < 5; i++) {
			UIButtonCustom row = Make<UIButtonCustom>("Item" + i, equipment.view);
			row.localPosition = new Vector3(0, 100 - 50 * i, 0);
			row.size = new Vector2(40, 40);
			UICMissioninfoItem content = Make<UICMissioninfoItem>("Content", row);
			content.iconView = Make<UIView>("Icon", content);
			content.titleText = Text("Title", content);
			content.stateIndicator = Make<UIIndicator>("State", content);
			row.content = content;
			equipment.itemButtons.Add(row);
		}
		ArmoryUpgradeScreen upgrades;
		armory = ArmoryScreen(manager, out upgrades);
		// Linking the Armory here is what lets a row click open it on that row's item.
		equipment.armory = armory;
		description.equipment = equipment;
		MissionInfoScreen info = Make<MissionInfoScreen>("MissionInfo", manager);
		info.description = description;
		info.equipment = equipment;

		stage = Element<StageScreen>("Stage", manager);
		stage.missionInfoScreen = info;
		stage.prevPack = Scenes.Button("PrevPack", stage, 150);
		stage.nextPack = Scenes.Button("NextPack", stage, 200);
		stage.stageScreenPoints = new List<StageScreenPoint>();
		stage.pointContainers = new GameObject[7];
		GameObject mapButton = MapButtonPrefab();
		// Each of the seven containers gets one point per Scene value from Tutorial to Battle4,
		// 100 units apart and offset by -500 on x. All points share the map button prefab.
		for (int pack = 0; pack < 7; pack++) {
			stage.pointContainers[pack] = new GameObject("Pack" + pack);
			stage.pointContainers[pack].transform.parent = stage.transform;
			for (Scene scene = Scene.Tutorial; scene <= Scene.Battle4; scene++) {
				StageScreenPoint point = Make<StageScreenPoint>(scene.ToString(), stage.pointContainers[pack].transform);
				point.transform.localPosition = new Vector3(100 * (int)scene - 500, 0, 0);
				point.scene = scene;
				point.mapButtonPrefab = mapButton;
				stage.stageScreenPoints.Add(point);
			}
		}
		// The mission screen is given this single stage as its only stage screen.
		missions.stageScreens = new List<StageScreen> { stage };

		screen = Screen(new UIScreen.State("Missions", stage, missions),
			new UIScreen.State("MissionInfoDescription", description),
			new UIScreen.State("MissionInfoEquipment", equipment),
			new UIScreen.State("Armory", armory, armory.armoryItem),
			new UIScreen.State("Upgrades", upgrades),
			new UIScreen.State("Loading"));
		// Activation comes only after every field and link is set.
		manager.gameObject.active = true;
		// One frame runs before "Missions" is shown.
		Engine.Step();
		screen.Show("Missions");
	}

	/// <summary>
	/// A screen element on a clear full-screen layer.
	/// </summary>
	static T Element<T> (string name, UIManager manager) where T : UIScreenElement {
		T element = Scenes.ScreenElement<T>(name, manager);
		((UILayer)element.view).clear = true;
		return element;
	}

	/// <summary>
	/// The "MapButton" prefab: a 40x40 button, texts, the not-complete effect and the type icons.
	/// </summary>
	static GameObject MapButtonPrefab () {
		GameObject go = new GameObject("MapButton");
		MapButton map = go.AddComponent<MapButton>();
		map.button = Make<UIButton>("Button", map);
		map.button.size = new Vector2(40, 40);
		map.text = Text("Text", map);
		map.newMission = Text("New", map);
		map.effect = Make<UIElement>("Effect", map);
		map.normalStates = Make<UIIndicator>("Normal", map);
		map.pressedStates = Make<UIIndicator>("Pressed", map);
		// The prefab is registered under "MapButton" and also assigned to every stage point as its
		// map button prefab.
		Engine.RegisterPrefab("MapButton", go);
		return go;
	}
}
