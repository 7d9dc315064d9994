/*
 * Drives the settings screen after the full start to Main. The sound and music check boxes write
 * PlayerPrefs and mute their sources, the language tab reloads Main in that language, and the
 * reset confirmation wipes progress. A last test checks sound and music listeners against pause
 * and the loaded scene. Boot passes Load as the scene loader, so each load of Main is counted and
 * gets fresh Sfx and Music sources with their configs.
 */
using UnityEngine;
using Xunit;

public class MenuSettingsTests : GameTest {

	/// <summary>
	/// This is 1 after Boot and goes up by one for each reload of Main.
	/// </summary>
	int loads;

	/// <summary>
	/// The start to Main, whose loads are counted and which also holds a sound and a music source,
	/// then the settings screen.
	/// </summary>
	MainSettings Boot () {
		Click(StartMain(Load).settingsButton);
		return UIScreenElement.Find<MainSettings>();
	}

	void Load (string name) {
		Scenes.Load(name);
		// Every scene still loads through Scenes.Load; only Main is counted and given audio
		// sources.
		if (name != "Main")
			return;
		loads++;
		Source("Sfx").gameObject.AddComponent<SoundConfig>();
		Source("Music").gameObject.AddComponent<MusicConfig>();
	}

	static AudioSource Source (string name) {
		AudioSource source = new GameObject(name).AddComponent<AudioSource>();
		// 44100 samples at 44100 Hz on one channel is a one-second clip, so the source has
		// something to play.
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

		// Unchecking sounds stores 0 under SOUNDS_KEY and mutes only the Sfx source.
		Click(settings.soundSettings.soundsCheckBox);
		Assert.Equal(0, PlayerPrefs.GetInt("SOUNDS_KEY"));
		Assert.True(Audio("Sfx").mute);
		Assert.False(Audio("Music").mute);
		// The music box stores 0 under SFX_KEY and mutes the Music source.
		Click(settings.soundSettings.musicCheckBox);
		Assert.Equal(0, PlayerPrefs.GetInt("SFX_KEY"));
		Assert.True(Audio("Music").mute);

		// Tab 1 stores Language 1 and reloads Main, so loads becomes 2 and common texts come from
		// the second language.
		Click(settings.languageToggleSet.tabs[1]);
		Assert.Equal(1, PlayerPrefs.GetInt("Language"));
		Assert.Equal(2, loads);
		Assert.Equal("Версия", LocalizationManager.GetCommonDataByKey("app_version").title);
		// After the reload everything is rebuilt and read back from PlayerPrefs: the box stays
		// unchecked, the new Sfx source is muted and tab 1 is selected.
		Click(MainShown().settingsButton);
		settings = UIScreenElement.Find<MainSettings>();
		Assert.False(settings.soundSettings.soundsCheckBox.isChecked);
		Assert.True(Audio("Sfx").mute);
		Assert.True(settings.languageToggleSet.tabs[1].selected);
	}

	[Fact]
	public void SettingsResetWipesProgressResetsAchievementsAndGoesBackToTheFirstLanguage () {
		// These keys are seeded before Boot so the reset has a language and a completed mission to
		// clear.
		PlayerPrefs.SetInt("Language", 1);
		PlayerPrefs.SetInt("m00.complete", 1);
		MainSettings settings = Boot();
		PlayerInfo.current.Income(new Money(Money.Type.Cash, 500), Operation.Mission);

		// Reset first opens the SettingsReset confirmation; only its ok button acts.
		Click(settings.resetButton);
		Assert.Equal("SettingsReset", UIScreen.current.currentState);
		Click(UIScreenElement.Find<SettingsReset>().okButton);

		Assert.Equal(2, loads);
		// The 1500 cash after the income is back to the starting 1000.
		Assert.Equal(1000, PlayerInfo.current.cash.count);
		Assert.False(PlayerPrefs.HasKey("m00.complete"));
		Assert.Equal(0, PlayerPrefs.GetInt("Language"));
		Assert.Equal("Version", LocalizationManager.GetCommonDataByKey("app_version").title);
		Assert.Contains("ResetAchievements", Log);
	}

	[Fact]
	public void SoundListenersFollowThePauseAndPlayMusicOnlyInTheirScenes () {
		// This loader builds the sources for every loaded level. BattleMusic shares MenuMusic's
		// enabled level but is inverted, so it should stay silent in Menu.
		MenuScenes.Levels(name => {
			Source("Sfx").gameObject.AddComponent<SoundConfig>();
			Source("Music").gameObject.AddComponent<MusicConfig>();
			Source("MenuMusic").gameObject.AddComponent<DelayedMusicListener>().enabledLevels = new string[] { "Menu" };
			DelayedMusicListener battle = Source("BattleMusic").gameObject.AddComponent<DelayedMusicListener>();
			battle.enabledLevels = new string[] { "Menu" };
			battle.inverse = true;
		});
		SoundManager sound = Scenes.Sound();
		Application.LoadLevel((int)Scene.Menu);
		Engine.Step();
		Engine.Step();
		// Turning music on starts only the listener whose level matches.
		sound.music = true;
		Assert.True(Audio("MenuMusic").isPlaying);
		Assert.False(Audio("BattleMusic").isPlaying);
		Audio("Music").Play();

		// Pausing mutes Sfx and stops Music. Unpausing with sounds off leaves Sfx muted but
		// resumes Music.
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
