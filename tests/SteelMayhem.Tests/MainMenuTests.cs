using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest {

	[Fact]
	public void SettingsButtonClickedThroughTheUIManagerShowsSettings () {
		Scenes.Localization();
		Main main = Scenes.MainMenu();
		Engine.Step();
		Assert.Equal("Main", UIScreen.current.currentState);

		Click(main.settingsButton);

		Assert.Equal("Settings", UIScreen.current.currentState);
		Assert.False(main.show);
	}

	[Fact]
	public void PlayShowsLoadingAndOpensTheTutorialUntilItIsCompleteThenTheMenu () {
		MenuScenes.Levels(Scenes.Load);
		Scenes.Localization();
		Main main = Scenes.MainMenu();
		Engine.Step();

		Click(main.playButton);
		Assert.Equal("Loading", UIScreen.current.currentState);
		Assert.Equal("Tutorial", Application.loadedLevelName);

		PlayerPrefs.SetInt("m00.complete", 1);
		Application.LoadLevel((int)Scene.Main);
		Engine.Step();
		Click(UIScreenElement.Find<Main>().playButton);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void PlayGamesFeedbackAndMoreGamesButtonsOpenAchievementsAndAddresses () {
		Scenes.Localization();
		MenuScenes.Achievements();
		Main main = Scenes.MainMenu();
		Engine.Step();

		Click(main.gcButton);
		Click(main.feedbackButton);
		Click(main.moreGamesButton);

		Assert.Contains("ShowAchievements", Log);
		Assert.Contains("OpenURL: mailto:feedback@developer.example?subject=Steel%20Mayhem:%20feedback", Log);
		Assert.Contains("OpenURL: market://search?q=pub:ExampleGames", Log);
		Assert.Equal("Main", UIScreen.current.currentState);
	}
}
