/*
 * Displays one friend in the friends bar. The name is shown as text, and when the picture URL
 * names a .jpg or .png file, an avatar is downloaded in a coroutine. A finished download sets the
 * icon indicator to state 1.
 */
using System.Collections;
using UnityEngine;

public class SNFriendView : MonoBehaviour {
	public UIToggle toggle;
	public UITextUnicode itemContent;
	public UIIndicator iconIndicator;
	public UIView iconView;

	private WWW www;

	public bool show { get { return toggle.show; } set { toggle.show = value; } }
	
	void Start() {
		toggle.Register();
	}

	public void SetupView(SocialUser friend) {
		// Stops a previous avatar download so a slow one can't overwrite the new friend's picture,
		// and releases its request.
		this.StopAllCoroutines();
		if (www != null) { www.Dispose(); }

		itemContent.text = friend.name;

		// Other picture URLs start no download, so the icon keeps whatever texture it showed
		// before.
		if (friend.picture_url.Contains(".jpg") || friend.picture_url.Contains(".png"))
		{
			this.StartCoroutine(LoadAvatar(friend.picture_url));
		}
	}
	
	private IEnumerator LoadAvatar(string url) {
		www = new WWW(url);
		yield return www;
		iconView.texture = www.texture;
		iconIndicator.SetState(1);
	}
	
	public void UpdateView(bool selected) {}

	void OnDestroy() {
		this.StopCoroutine("LoadAvatar");
		if (www != null) { www.Dispose(); }
	}
}
