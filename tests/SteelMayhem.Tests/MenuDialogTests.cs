/*
 * Tests the two menu dialogs in a hand-built Menu scene over a "Map" state. After one step, each
 * dialog has decided whether to show itself. The rate-me dialog shows once, at the goal level,
 * only when the internet is reachable and it has not already been answered. The end-game dialog
 * shows once, after every mission is complete.
 */
using UnityEngine;
using Xunit;

public class MenuDialogTests : GameTest {

	/// <summary>
	/// A Menu scene holding the dialog element over the "Map" state; its Start runs on the next step.
	/// </summary>
	static T Dialog<T> (string state) where T : UIScreenElement {
		// Each call builds a new UI manager and screen with the dialog over Map, so each check
		// starts with a fresh dialog.
		UIManager manager = Scenes.UI();
		T dialog = Scenes.ScreenElement<T>(state, manager);
		MenuScenes.Screen(MenuScenes.Plain("Map", manager), dialog);
		return dialog;
	}

	static RateMeDialog RateMe () {
		RateMeDialog dialog = Dialog<RateMeDialog>("RateMeDialog");
		dialog.levelGoal = 2;
		dialog.rateNowButton = Scenes.Button("RateNow", dialog, -50);
		dialog.sendFeedbackButton = Scenes.Button("Feedback", dialog, 0);
		dialog.noThanksButton = Scenes.Button("NoThanks", dialog, 50);
		// This step runs the dialog's start, where it chooses between staying on Map and showing
		// itself.
		Engine.Step();
		return dialog;
	}

	static EndGameDialog EndGame () {
		EndGameDialog dialog = Dialog<EndGameDialog>("EndGameDialog");
		dialog.okButton = Scenes.Button("Ok", dialog, 0);
		dialog.sendFeedbackButton = Scenes.Button("Feedback", dialog, 50);
		Engine.Step();
		return dialog;
	}

	[Fact]
	public void RateMeDialogShowsOnceFromTheLevelGoalAndItsButtonsOpenTheStoreAndTheMail () {
		Prefabs.PlayerInfo();
		// The player is still below level goal 2, so the screen stays on Map.
		RateMe();
		Assert.Equal("Map", UIScreen.current.currentState);

		// The test expects 100 experience to reach the goal. The dialog stays hidden until the
		// internet is reported as reachable.
		PlayerInfo.current.AddExp(100);
		Engine.internetReachability = NetworkReachability.NotReachable;
		RateMe();
		Assert.Equal("Map", UIScreen.current.currentState);
		Engine.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Click(RateMe().rateNowButton);
		Assert.Contains("OpenURL: market://details?id=ru.ralmenex.steelmayhem", Log);
		Assert.Equal("Map", UIScreen.current.currentState);
		// Rating sets the static rateMeDialog flag, which keeps later dialogs hidden until the
		// flag is cleared below.
		Assert.True(AppVersion.rateMeDialog);
		RateMe();
		Assert.Equal("Map", UIScreen.current.currentState);

		AppVersion.rateMeDialog = false;
		RateMeDialog dialog = RateMe();
		Assert.Equal("RateMeDialog", UIScreen.current.currentState);
		Click(dialog.sendFeedbackButton);
		Assert.Contains("OpenURL: mailto:feedback@games.example?subject=Steel%20Mayhem:%20feedback", Log);
		Assert.Equal("Map", UIScreen.current.currentState);
	}

	[Fact]
	public void EndGameDialogShowsOnceWhenEveryMissionIsComplete () {
		// Campaign.assetBundle is static, so it is cleared before the campaign is built. Every
		// mission except m00 is then marked complete.
		Campaign.assetBundle = null;
		Campaign campaign = Prefabs.Campaign();
		foreach (MissionInfo mission in campaign.missions) {
			mission.complete = mission != campaign.missions[0];
		}
		EndGame();
		Assert.Equal("Map", UIScreen.current.currentState);

		campaign.missions[0].complete = true;
		EndGameDialog dialog = EndGame();
		Assert.Equal("EndGameDialog", UIScreen.current.currentState);
		// Showing the dialog saves a flag in PlayerPrefs. That flag is why the third EndGame stays
		// on Map.
		Assert.Equal(1, PlayerPrefs.GetInt("EndGameShown_t1"));
		Click(dialog.sendFeedbackButton);
		Assert.Contains("OpenURL: mailto:games@gamestudio.example?subject=Steel%20Mayhem:%20feedback", Log);
		Click(dialog.okButton);
		Assert.Equal("Map", UIScreen.current.currentState);

		EndGame();
		Assert.Equal("Map", UIScreen.current.currentState);
	}
}
