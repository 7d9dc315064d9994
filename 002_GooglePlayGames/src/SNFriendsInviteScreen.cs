/*
 * Reports the result of a post inviting friends. Init picks localized success or failure texts for
 * the main and info labels; on failure the info label uses the connection-failure entry. The OK
 * button returns to the previous screen.
 */
using UnityEngine;

public class SNFriendsInviteScreen : UIScreenElement {
	public UIButton okButton;
	public UIText mainText;
	public UIText infoText;

	// Use this for initialization
	void Start () {
		okButton.onClicked += delegate(UIButton a) {
			screen.Back();	
		};
	}

	public void Init(bool success) {
		if (success) {
			mainText.text = LocalizationManager.GetCommonDataByKey("sn_friendsinvitescreen_posttext_succ").title;
			infoText.text = LocalizationManager.GetCommonDataByKey("sn_friendsinvitescreen_postinfo").title;
		} else {
			mainText.text = LocalizationManager.GetCommonDataByKey("sn_friendsinvitescreen_posttext_fail").title;
			infoText.text = LocalizationManager.GetCommonDataByKey("sn_connection_fail").title;
		}
	}
}
