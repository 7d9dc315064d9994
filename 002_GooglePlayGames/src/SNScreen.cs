/*
 * Social friends screen: wires the back, logout, publish and paging events to the social manager
 * and screen stack, and passes friend pages from the manager to the list while the view is shown.
 */
using UnityEngine;
using System.Collections.Generic;

public class SNScreen : UIScreenElement {
	public UIButton backButton;
	public SNFriends friends;
	public UIText friendsCountText;
	private SNManager snManager;
	
	private void Start() {
		snManager = SNManager.Find ();
		backButton.onClicked += (a) => {
			screen.Back();
		};
		
		friends.onLogout += (a) => {
			Logout();
		};
		
		friends.onPublish += (a) => {
			snManager.AppRequest();
		};
		
		// Shows a waiting screen with a localized message while the manager fetches the friends
		// page that starts at the given offset.
		friends.onPageLoadingStarted += delegate(SNFriends controller, int offset) {
			WaitingScreen.SetInfo(LocalizationManager.GetCommonDataByKey("sn_connection_proc").title);
			screen.Show("WaitFriends");
			snManager.GetFriends(offset);
		};
		// Back pops the waiting screen shown when loading started.
		friends.onPageLoadingFinished += (a) => {
			screen.Back();
		};
	}
	
	private void Logout() {
		snManager.Logout();
		screen.Back();
	}

	void OnDidGetAppFriends(List<SocialUser> newItems) {
		friends.DataReady(newItems);
	}

	private void UpdateView() {
		// The list is set up for the manager's total friend count, shown in the counter text.
		int count = snManager.friendsCount;
		friendsCountText.text = count.ToString();
		
		friends.Init(count);
	}
	
	public override void ViewDidAppear() {
		// The subscription lasts from appearing to disappearing, and the view is refreshed on
		// every appearance.
		snManager.onDidGetAppFriends += OnDidGetAppFriends;
		UpdateView();
	}
	
	public override void ViewDidDisappear() {
		snManager.onDidGetAppFriends -= OnDidGetAppFriends;
	}
}
