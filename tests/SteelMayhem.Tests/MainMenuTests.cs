/*
 * Drives the main menu through StartMain and Click. Play shows Loading and opens the tutorial
 * until the tutorial mission is saved as complete; after that it opens the menu. The feedback and
 * more-games buttons only open addresses, which the engine logs, and leave the screen on Main.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest {

	[Fact]
	public void PlayShowsLoadingAndOpensTheTutorialUntilItIsCompleteThenTheMenu () {
		Main main = StartMain();

		Click(main.playButton);
		Assert.Equal("Loading", UIScreen.current.currentState);
		Assert.Equal("Tutorial", Application.loadedLevelName);

		// Marking m00 complete in PlayerPrefs and reloading Main makes the next Play open the menu
		// instead of the tutorial.
		PlayerPrefs.SetInt("m00.complete", 1);
		Application.LoadLevel((int)Scene.Main);
		Engine.Step();
		Click(MainShown().playButton);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void FeedbackAndMoreGamesButtonsOpenTheirAddresses () {
		Main main = StartMain();

		Click(main.feedbackButton);
		Click(main.moreGamesButton);

		// Each OpenURL call shows up in the log, so the log is checked for it.
		Assert.Contains("OpenURL: mailto:feedback@developer.example?subject=Steel%20Mayhem:%20feedback", Log);
		Assert.Contains("OpenURL: market://search?q=pub:ExampleGames", Log);
		Assert.Equal("Main", UIScreen.current.currentState);
	}
}
