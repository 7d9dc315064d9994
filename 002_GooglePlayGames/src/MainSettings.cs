/*
 * Settings menu with navigation, sound and language options. Picking a language shows the loading
 * screen, switches the language and reloads the current level.
 */
using UnityEngine;

public class MainSettings : UIScreenElement
{	
	public UIButton backButton;
	
	public UIButton resetButton;
	
	public UILayer localizationLayer;
	public UIToggleSet languageToggleSet;
	public UISoundSettings soundSettings;
	
	void Start()
	{
		// Selecting before subscribing keeps this initial Select from reaching OnLanguageSelected.
		languageToggleSet.Select(LocalizationManager.language);
		
		backButton.onClicked += (a) => screen.Show("Main");
		resetButton.onClicked += (b) => screen.Show("SettingsReset");
		
		languageToggleSet.onSelected += OnLanguageSelected;
	}
	
	void OnLanguageSelected (UIToggleSet toggleSet, int index)
	{
		screen.Show("Loading");
		LocalizationManager.ChangeLanguage(index);
		Application.LoadLevelAsync(Application.loadedLevel);
	}

	public override void ViewDidAppear()
	{
		soundSettings.UpdateCheckBoxes();
		// The language layer is hidden when only one language exists.
		localizationLayer.show = LocalizationManager.languageCount > 1;
	}
}
