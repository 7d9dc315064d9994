/*
 * Handles the back key: while an ad impression is visible, the press goes to the ad SDK. Otherwise
 * it opens the quit dialog in the exit state, loads backScene in the back-scene state, or steps
 * the screen back.
 */
using ChartboostSDK;
using UnityEngine;

public class ScreenBackButton : MonoBehaviour
{
	public string exitState;

	public string backSceneState;

	public int backScene;

	private void Update()
	{
		if (UnityEngine.Input.GetKeyDown(KeyCode.Escape))
		{
			if (!Chartboost.isImpressionVisible())
			{
				if (UIScreen.current.currentState == this.exitState)
				{
					UIScreen.current.Show("QuitDialog");
				}
				else if (UIScreen.current.currentState == this.backSceneState)
				{
					Application.LoadLevel(this.backScene);
				}
				else
				{
					UIScreen.current.Back();
				}
			}
			else
			{
				CBExternal.onBackPressed();
			}
		}
	}
}
