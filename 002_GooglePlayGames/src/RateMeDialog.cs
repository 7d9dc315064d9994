/*
 * Shows the rating prompt by itself at start when the network is connected, the player's level has
 * reached levelGoal and the prompt has not been answered yet. Each of its three buttons then
 * closes it.
 */
using UnityEngine;

public class RateMeDialog : UIScreenElement {
	public UIButton rateNowButton;
	public UIButton sendFeedbackButton;
	public UIButton noThanksButton;
	public int levelGoal;

	// Use this for initialization
	void Start () {
		PlayerInfo playerInfo = PlayerInfo.current;
		if (Game.isNetworkConnected && !AppVersion.rateMeDialog && playerInfo.level.value >= levelGoal) {
			screen.Show("RateMeDialog");
		}
		rateNowButton.onClicked += delegate(UIButton a) {
			Application.OpenURL("market://details?id=ru.ralmenex.steelmayhem");
			Close();
		};
		sendFeedbackButton.onClicked += delegate(UIButton a) {
			Application.OpenURL("mailto:feedback@games.example?subject=Steel%20Mayhem:%20feedback");
			Close();
		};
		noThanksButton.onClicked += delegate(UIButton a) {
			Close();
		};
	}

	/// <summary>
	/// Setting the flag makes the Start condition fail for as long as the flag stays set.
	/// </summary>
	private void Close() {
		AppVersion.rateMeDialog = true;
		screen.Back();
	}
}
