/*
 * Main menu that wires the play, settings, achievements, feedback and more-games buttons. Play
 * loads the menu scene once player prefs mark the tutorial complete, otherwise the tutorial scene,
 * and then shows the loading screen.
 */
using UnityEngine;

public class Main : UIScreenElement 
{
	public UIButton playButton;
	public UIButton settingsButton;
	public UIButton gcButton;
	public UIButton feedbackButton;
	public UIButton moreGamesButton;
	
	const string TUTORIAL_KEY = "m00.complete";
	
	bool tutorialIsComplete
	{
		// A missing key reads as 0, so any positive stored value marks the tutorial done.
		get { return PlayerPrefs.GetInt(TUTORIAL_KEY, 0) > 0; }
	}
	
	void Start()
	{
		Debug.Log(string.Format("{0}:{1:F}", LocalizationManager.GetCommonDataByKey("app_version").title, AppVersion.number));
		playButton.onClicked += (a) => 
		{
			if (tutorialIsComplete)
			{
		   		Game.LoadLevelAsync(Scene.Menu);
			}
			else
			{
				Game.LoadLevelAsync(Scene.Tutorial);
			}
		   screen.Show("Loading");
		};
		settingsButton.onClicked += (a) => screen.Show("Settings");
		gcButton.onClicked += (a) => AchievementsController.Find().ShowAchievements();
		feedbackButton.onClicked += (a) => Application.OpenURL("mailto:feedback@developer.example?subject=Steel%20Mayhem:%20feedback");
		moreGamesButton.onClicked += (a) => Application.OpenURL(Game.MORE_APPS_LINK);
	}
	
	void OpenFacebookPage()
	{
		float time = Time.timeSinceLevelLoad;
		Application.OpenURL("fb://profile/YOUR_FACEBOOK_PROFILE_ID");
		// Falls back to the web page when at most one second has passed since the app link was
		// opened.
		if (Time.timeSinceLevelLoad - time <= 1.0f)
		{
			Application.OpenURL("http://www.facebook.com/example.game.page");
		}
	}
}
