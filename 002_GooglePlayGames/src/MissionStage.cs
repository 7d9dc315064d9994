/// <summary>
/// The campaign map stage a mission is shown on. Read as a number from the campaign data, and
/// matched against StageScreen.stage.
/// </summary>
public enum MissionStage {
	Stage1,
	Stage2,
	Stage3
}
