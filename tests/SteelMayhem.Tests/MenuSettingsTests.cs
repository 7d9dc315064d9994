using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuSettingsTests : GameTest {

	int loads;

	/// <summary>
	/// The boot singletons, then Main showing the settings screen; every load of Main rebuilds it.
	/// </summary>
	MainSettings Boot () {
		MenuScenes.Levels(name => { loads++; Settings(); });
		Scenes.Localization();
		MenuScenes.Sound();
		Application.LoadLevel((int)Scene.Main);
		Engine.Step();
		Engine.Step();
		return UIScreenElement.Find<MainSettings>();
	}

	static void Settings () {
		UIManager manager = Scenes.UI();
		MainSettings settings = Scenes.ScreenElement<MainSettings>("Settings", manager);
		settings.backButton = Scenes.Button("Back", settings, -150);
		settings.resetButton = Scenes.Button("Reset", settings, -100);
		UISoundSettings sound = settings.soundSettings = settings.gameObject.AddComponent<UISoundSettings>();
		sound.soundsCheckBox = MenuScenes.Control<UICheckBox>("SoundsBox", settings.view, -50);
		sound.musicCheckBox = MenuScenes.Control<UICheckBox>("MusicBox", settings.view, 0);
		UILayer languages = settings.localizationLayer = MenuScenes.Control<UILayer>("Languages", settings.view, 100);
		languages.size = new Vector2(200, 100);
		settings.languageToggleSet = languages.gameObject.AddComponent<UIToggleSet>();
		settings.languageToggleSet.tabs = new List<UIToggle> {
			MenuScenes.Control<UIToggle>("English", languages, -25), MenuScenes.Control<UIToggle>("Russian", languages, 25) };
		SettingsReset reset = Scenes.ScreenElement<SettingsReset>("SettingsReset", manager);
		reset.okButton = Scenes.Button("Ok", reset, 0);
		reset.cancelButton = Scenes.Button("Cancel", reset, 50);
		Source("Sfx").gameObject.AddComponent<SoundConfig>();
		Source("Music").gameObject.AddComponent<MusicConfig>();
		MenuScenes.Screen(settings, MenuScenes.Plain("Main", manager), reset, MenuScenes.Plain("Loading", manager));
	}

	static AudioSource Source (string name) {
		AudioSource source = new GameObject(name).AddComponent<AudioSource>();
		source.clip = AudioClip.Create(name, 44100, 1, 44100, false, false);
		return source;
	}

	static AudioSource Audio (string name) {
		return GameObject.Find(name).GetComponent<AudioSource>();
	}

	[Fact]
	public void SettingsCheckBoxesPersistTheSoundsAndTheLanguageToggleReloadsInThatLanguage () {
		MainSettings settings = Boot();
		Assert.True(settings.soundSettings.soundsCheckBox.isChecked);

		Click(settings.soundSettings.soundsCheckBox);
		Assert.Equal(0, PlayerPrefs.GetInt("SOUNDS_KEY"));
		Assert.True(Audio("Sfx").mute);
		Assert.False(Audio("Music").mute);
		Click(settings.soundSettings.musicCheckBox);
		Assert.Equal(0, PlayerPrefs.GetInt("SFX_KEY"));
		Assert.True(Audio("Music").mute);

		Click(settings.languageToggleSet.tabs[1]);
		Assert.Equal(1, PlayerPrefs.GetInt("Language"));
		Assert.Equal(2, loads);
		Assert.Equal("Версия", LocalizationManager.GetCommonDataByKey("app_version").title);
		settings = UIScreenElement.Find<MainSettings>();
		Assert.False(settings.soundSettings.soundsCheckBox.isChecked);
		Assert.True(Audio("Sfx").mute);
		Assert.True(settings.languageToggleSet.tabs[1].selected);
	}

	[Fact]
	public void SettingsResetWipesProgressResetsAchievementsAndGoesBackToTheFirstLanguage () {
		Prefabs.PlayerInfo();
		Prefabs.ShopData();
		MenuScenes.Achievements();
		PlayerPrefs.SetInt("Language", 1);
		PlayerPrefs.SetInt("m00.complete", 1);
		MainSettings settings = Boot();
		PlayerInfo.current.Income(new Money(Money.Type.Cash, 500), Operation.Mission);

		Click(settings.resetButton);
		Assert.Equal("SettingsReset", UIScreen.current.currentState);
		Click(UIScreenElement.Find<SettingsReset>().okButton);

		Assert.Equal(2, loads);
		Assert.Equal(1000, PlayerInfo.current.cash.count);
		Assert.False(PlayerPrefs.HasKey("m00.complete"));
		Assert.Equal(0, PlayerPrefs.GetInt("Language"));
		Assert.Equal("Version", LocalizationManager.GetCommonDataByKey("app_version").title);
		Assert.Contains("ResetAchievements", Log);
	}

	[Fact]
	public void SoundListenersFollowThePauseAndPlayMusicOnlyInTheirScenes () {
		MenuScenes.Levels(name => {
			Source("Sfx").gameObject.AddComponent<SoundConfig>();
			Source("Music").gameObject.AddComponent<MusicConfig>();
			Source("MenuMusic").gameObject.AddComponent<DelayedMusicListener>().enabledLevels = new string[] { "Menu" };
			DelayedMusicListener battle = Source("BattleMusic").gameObject.AddComponent<DelayedMusicListener>();
			battle.enabledLevels = new string[] { "Menu" };
			battle.inverse = true;
		});
		SoundManager sound = MenuScenes.Sound();
		Application.LoadLevel((int)Scene.Menu);
		Engine.Step();
		Engine.Step();
		sound.music = true;
		Assert.True(Audio("MenuMusic").isPlaying);
		Assert.False(Audio("BattleMusic").isPlaying);
		Audio("Music").Play();

		Game.pause = true;
		sound.Pause();
		Assert.True(Audio("Sfx").mute);
		Assert.False(Audio("Music").isPlaying);
		sound.sounds = false;
		Game.pause = false;
		sound.Pause();
		Assert.True(Audio("Sfx").mute);
		Assert.True(Audio("Music").isPlaying);
	}
}
