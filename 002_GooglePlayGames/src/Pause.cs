/*
 * Pause screen. Resume closes it and unpauses, and the menu button unpauses and loads the menu
 * scene. Escape closes it when shown, and opens it and pauses when hidden.
 */
using UnityEngine;

public class Pause : UIScreenElement
{
	public UIButton menuButton;
	public UIButton resumeButton;
	public UISoundSettings soundSettings;

	
	void Start()
	{
		// Either button may be left unassigned.
		if (menuButton != null)
		{
			menuButton.onClicked += OnMenuButtonClicked;
		}
		if (resumeButton != null)
		{
			resumeButton.onClicked += OnResumeButtonClicked;
		}
	}
	
	void OnMenuButtonClicked(UIButton button)
	{
		screen.Show("Loading");
		Game.pause = false;
		Game.LoadLevelAsync(Scene.Menu);
	}
	
	void OnResumeButtonClicked(UIButton button)
	{
		screen.Back();
		Game.pause = false;
		SoundManager.current.Pause();
	}
	
	public override void ViewDidAppear()
	{
		soundSettings.UpdateCheckBoxes();
	}

	void Update()
	{
		if (UnityEngine.Input.GetKeyDown( KeyCode.Escape ))
		{
			// A visible pause view is closed; otherwise the Pause screen is shown through the
			// current UIScreen.
			if(view.show)
			{
				screen.Back();
				Game.pause = false;
				SoundManager.current.Pause();
			}
			else
			{
				UIScreen.current.Show("Pause");
				Game.pause = true;
				SoundManager.current.Pause();
			}
		}
	}
}
