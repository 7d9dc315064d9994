/*
 * Shows the gift countdown on a bar button that opens the Gift screen. While the bar is visible it
 * refreshes once a second, showing a ready text when the gift can be claimed and the remaining
 * time otherwise. The icon shows the index of the current gift level.
 */
using UnityEngine;

public class SNGiftBar : UIScreenElement {
	public UIButton barButton;
	public UIText barText;
	public UIIndicator iconIndicator;

	private SNGiftManager giftManagerCache;
	/// <summary>
	/// Looked up on first use and cached.
	/// </summary>
	private SNGiftManager giftManager {
		get {
			if (giftManagerCache == null) {
				giftManagerCache = SNGiftManager.Find();
			}
			return giftManagerCache;
		}
	}
	
	private float timer;

	void Start() {
		barButton.onClicked += delegate(UIButton a) {
			screen.Show("Gift");
		};
	}
	
	void Update() {
		if (!show) { return; }
		timer += Time.deltaTime;
		if (timer >= 1.0f) { timer = 0.0f; UpdateView(); }
	}
	
	private void UpdateView() {
		barText.text = giftManager.ready ? LocalizationManager.GetCommonDataByKey("sn_gift_ready").title : giftManager.TimeToString();
	}

	public override void ViewDidAppear() {
		UpdateView();
		iconIndicator.SetState(giftManager.levels.IndexOf(giftManager.level));
	}
}
