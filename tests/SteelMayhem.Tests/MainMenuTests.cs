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
}
