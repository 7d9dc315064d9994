/*
 * Pages through the player's friends, one page per set of tabs in the bar. Friends are fetched
 * only when needed: if the requested page lies past the friends already held, onPageLoadingStarted
 * is raised with the number of friends held, and the page is drawn only when DataReady adds the
 * result. Pages already held are redrawn from the local list without a request.
 */
using UnityEngine;
using System.Collections.Generic;

public class SNFriends : MonoBehaviour {
	public event System.Action<SNFriends, int> onPageLoadingStarted;
	public event System.Action<SNFriends> onPageLoadingFinished;
	public event System.Action<SNFriends> onPublish;
	public event System.Action<SNFriends> onLogout;
	
	public UILayer view;
	public UIButton inviteButton;
	public UIButton logoutButton;

	public SNFriendsBar bar;
	
	public UIButton pagePrevButton;
	public UIButton pageNextButton;
	public UIText pagesText;
	/// <summary>
	/// totalPages comes from the friend count given to Init, and loadedPages from the friends held.
	/// Init sets loadedPages to -1 so that page 0 always triggers a fetch.
	/// </summary>
	private int totalPages;
	private int loadedPages;
	private int currentPage;

	private List<SocialUser> items = new List<SocialUser>();
	private List<SocialUser> pageItems = new List<SocialUser>();

	public bool show { get { return view.show; } set { view.show = value; } }

	void Start() {
		logoutButton.onClicked += delegate(UIButton a) {
			if (onLogout != null) { onLogout(this); }
		};
		inviteButton.onClicked += delegate(UIButton a) {
			if (onPublish != null) { onPublish(this); }
		};
		pagePrevButton.onClicked += delegate(UIButton a) { currentPage--; GetPage(); };
		pageNextButton.onClicked += delegate(UIButton a) { currentPage++; GetPage(); };
	}

	public void Init(int friendsCount) {
		currentPage = 0;
		loadedPages = -1;
		items.Clear();
		// Example: 13 friends and 6 tabs give ceil(13 / 6) = 3 pages; fewer friends than tabs
		// still give 1 page.
		totalPages = friendsCount >= bar.tabs.Count ? Mathf.CeilToInt((float)friendsCount / (float)bar.tabs.Count) : 1;
		SetDefaults();
		GetPage();
	}

	public void DataReady(List<SocialUser> newItems) {
		// Only whole pages are kept, unless the batch is smaller than one page. With 6 tabs, 14
		// new friends keep 12, and 4 new friends keep all 4.
		int itemCount = newItems.Count < bar.tabs.Count ? newItems.Count : newItems.Count - (newItems.Count % bar.tabs.Count);
		for (int i = 0; i < itemCount; i++) {
			items.Add(newItems[i]);
		}
	
		loadedPages = Mathf.CeilToInt((float)items.Count / (float)bar.tabs.Count);
		SetupPage(currentPage, 0);
		if (onPageLoadingFinished != null) { onPageLoadingFinished(this); }
	}
	
	private void GetPage() {
		// Example: 12 friends held with 6 tabs give 2 loaded pages, so moving to page index 2
		// requests more friends.
		if (currentPage > (loadedPages - 1)) {
			if (onPageLoadingStarted != null) { onPageLoadingStarted(this, items.Count); }
		} else {
			SetupPage(currentPage, 0);
		}
	}

	private void SetupPage(int pageIndex, int itemIndex) {
		pageItems.Clear();
		// The slice starts at currentPage times the tab count. A short last page leaves the
		// remaining tabs empty.
		int totalItemsIndex = currentPage * bar.tabs.Count;
		for (int i = 0; i < bar.tabs.Count; i++) {
			if (i + totalItemsIndex < items.Count) {
				pageItems.Add(items[i + totalItemsIndex]);
			}
		}
		bar.Select(itemIndex);
		UpdatePages(pageIndex);
		UpdatePage();
	}

	private void SetDefaults() {
		UpdateNavButtons();
		UpdatePages(currentPage);
	}
	
	public void UpdatePage() {
		bar.Setup(pageItems.ToArray());
		bar.UpdateViews();
		UpdateNavButtons();
	}
	
	private void UpdateNavButtons() {
		pagePrevButton.show = currentPage > 0;
		pageNextButton.show = currentPage < totalPages - 1;
	}
	
	public void UpdatePages(int pageIndex) {
		pagesText.text = string.Format("{0}:{1}/{2}", LocalizationManager.GetCommonDataByKey("sn_friendsscreen_page").title, pageIndex + 1, totalPages);
	}
}
