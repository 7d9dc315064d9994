/*
 * Tests the back key and the pause key. Escape steps back from Settings to Main and then opens the
 * quit dialog, where No keeps the game running and Yes asks to quit. In a game scene, Escape
 * toggles a pause screen that freezes game time, and its menu button loads Menu unpaused.
 */
using ChartboostSDK;
using UnityEngine;
using Xunit;

public class MenuBackTests : GameTest {

	[Fact]
	public void BackKeyWalksBackThroughScreensThenAsksToQuitAndYesQuits () {
		Click(StartMain().settingsButton);
		UIScreen screen = UIScreen.current;
		QuitDialog dialog = UIScreenElement.Find<QuitDialog>();

		// While an ad impression is visible, Escape leaves the screen on Settings.
		Chartboost.impressionVisible = true;
		Press(KeyCode.Escape);
		Assert.Equal("Settings", screen.currentState);
		Chartboost.impressionVisible = false;
		Press(KeyCode.Escape);
		Assert.Equal("Main", screen.currentState);
		// From Main, Escape opens the quit dialog instead of leaving.
		Press(KeyCode.Escape);
		Assert.Equal("QuitDialog", screen.currentState);
		Click(dialog.noBtn);
		Assert.Equal("Main", screen.currentState);
		Assert.False(Engine.quitRequested);

		Press(KeyCode.Escape);
		Click(dialog.yesBtn);
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void PauseKeyTogglesThePauseScreenAndGameTimeAndMenuLeavesUnpaused () {
		// Builds a minimal game scene with a Pause element, its sound checkboxes and menu button,
		// between plain Game and Loading states.
		MenuScenes.Levels(null);
		Scenes.Sound();
		UIManager manager = Scenes.UI();
		Pause pause = Scenes.ScreenElement<Pause>("Pause", manager);
		pause.soundSettings = pause.gameObject.AddComponent<UISoundSettings>();
		pause.soundSettings.soundsCheckBox = Make<UICheckBox>("Sounds", pause.view);
		pause.soundSettings.musicCheckBox = Make<UICheckBox>("Music", pause.view);
		pause.menuButton = Scenes.Button("Menu", pause, 0);
		UIScreen screen = MenuScenes.Screen(MenuScenes.Plain("Game", manager), pause, MenuScenes.Plain("Loading", manager));
		Engine.Step();

		Press(KeyCode.Escape);
		Assert.Equal("Pause", screen.currentState);
		float time = Time.time;
		// While paused, a second of engine time leaves Time.time unchanged.
		Engine.Run(1);
		Assert.Equal(time, Time.time);
		Press(KeyCode.Escape);
		Assert.Equal("Game", screen.currentState);
		Assert.False(Game.pause);

		// Pausing again and pressing Menu must load Menu with the pause cleared.
		Press(KeyCode.Escape);
		Click(pause.menuButton);
		Assert.False(Game.pause);
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
