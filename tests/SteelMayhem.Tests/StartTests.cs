/*
 * Tests of start-up: the boot scene's timed load of Main, the main menu's buttons and back key,
 * and AppVersion's one-time reset of saved bookkeeping when its number changes.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest {

	[Fact]
	public void BootStartsAnalyticsAndLoadsMainAfterFiveSecondsWhichLogsTheVersion () {
		FlurryAndroid.sessionStarted = false;

		Scenes.Start();
		// Running 4.9 s and then 0.2 s brackets the five-second load.
		Engine.Run(4.9f);
		Assert.True(FlurryAndroid.sessionStarted);
		Assert.Equal("_Boot", Application.loadedLevelName);

		Engine.Run(0.2f);
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.Contains("Version:1.00", Log);
	}

	[Fact]
	public void TheStartsMainOpensTheAchievementsAndTheSettingsWhoseSoundBoxPersistsAndBackAsksToQuit () {
		Main main = StartMain();
		Assert.Contains("Campaign update failed", Log);

		Click(main.gcButton);
		Assert.Contains("Play Games: achievements UI", Log);
		Click(main.settingsButton);
		Assert.Equal("Settings", UIScreen.current.currentState);
		Click(UIScreenElement.Find<MainSettings>().soundSettings.soundsCheckBox);
		Assert.Equal(0, PlayerPrefs.GetInt("SOUNDS_KEY"));
		Press(KeyCode.Escape);
		Press(KeyCode.Escape);
		Assert.Equal("QuitDialog", UIScreen.current.currentState);
		Assert.DoesNotContain("Exception", Errors);
	}

	[Fact]
	public void AVersionBumpResetsTheBookkeepingOnce () {
		AppVersion.completedMissions = 7;
		AppVersion.rateMeDialog = true;
		GameObject boot = new GameObject("_Boot");
		boot.SetActiveRecursively(false);
		// The number is set while the object is inactive, so AppVersion starts with it when the
		// object is activated.
		boot.AddComponent<AppVersion>().currentNumber = 2;
		boot.SetActiveRecursively(true);

		Assert.Equal(2f, AppVersion.number);
		Assert.Equal(0, AppVersion.completedMissions);
		Assert.False(AppVersion.rateMeDialog);

		AppVersion.completedMissions = 3;
		// A second start with the same number 2 leaves the counts unchanged.
		Make<AppVersion>("_Boot").currentNumber = 2;
		Assert.Equal(3, AppVersion.completedMissions);
	}
}
