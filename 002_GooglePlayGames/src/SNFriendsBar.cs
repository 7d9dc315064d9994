/*
 * Builds one friend view at each point transform and registers each view's toggle as a tab. Setup
 * then fills the tabs from a page of friends. Tabs beyond the page are hidden and their icon
 * indicators reset to state 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class SNFriendsBar : UIToggleSet {
	public UILayer layer;
	public SNFriendView viewPrefab;
	public Transform[] points;

	private SocialUser[] items;
	public List<SNFriendView> views = new List<SNFriendView>();

	public bool show { get { return layer.show; } set { layer.show = value; } }
	
	void Awake() {
		foreach (Transform t in points) {
			SNFriendView itemView = Instantiate(viewPrefab) as SNFriendView;
			if (itemView != null) {
				itemView.transform.parent = transform;
				itemView.transform.position = t.position;
				views.Add(itemView);
				tabs.Add(itemView.toggle);
			}
		}
	}
	
	public void Setup(SocialUser[] items) {
		this.items = items;
		// views and tabs are read at the same index, so views must hold at least as many entries
		// as tabs.
		for (int i = 0; i < tabs.Count; i++) {
			UIToggle tab = tabs[i];
			SNFriendView itemView = views[i];
			if (i >= items.Length) {
				tab.show = false;
				itemView.show = false;
				itemView.iconIndicator.SetState(0);
			} else {
				tab.show = true;
				SocialUser model = items[i];
				itemView.SetupView(model);
			}
		}
	}
	
	public void UpdateViews() {
		// Setup must have stored items before this runs.
		for (int i = 0; i < items.Length; i++) {
			views[i].UpdateView(i == selectedIndex);
		}
	}
}
