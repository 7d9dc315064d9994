/*
 * Fills the gift result screen with the title, icon and text of each gift that SNGiftManager hands
 * out, using the handler registered in Start. OK returns to the previous screen.
 */
using UnityEngine;

public class SNGiftRecieveScreen : UIScreenElement {
	public UIButton okButton;
	public UIText itemTitle;
	public UIView itemView;
	public UIText itemText;

	private SNGiftManager giftManager;

	// Use this for initialization
	void Start () {
		giftManager = SNGiftManager.Find();
		giftManager.onGiftRecieved += OnGiftRecieved;
		okButton.onClicked += delegate(UIButton a) { screen.Back(); };
	}

	private void OnGiftRecieved(SNGift gift) {
		itemTitle.text = gift.title;
		itemView.texture = gift.icon;
		itemText.text = gift.text;
	}
}
