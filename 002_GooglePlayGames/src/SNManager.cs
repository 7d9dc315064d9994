/*
 * Wraps the Facebook SDK for the game. It initialises the SDK once, survives scene loads and logs
 * the player in. It loads the user's profile, counts the friends whose record has the installed
 * field, and fetches batches of such friends for the friends screen. Results are passed out
 * through onDidLogin and onDidGetAppFriends. The PlayerPrefs autoConnect flag is set to true only
 * by a successful login, and it makes the next start log in by itself.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SNManager : MonoBehaviour {
	public event System.Action<bool> onDidLogin;
	public event System.Action<List<SocialUser>> onDidGetAppFriends;

	private const string AUTO_CONNECT_KEY = "PlayerAutoConnect";
	public string scope = "user_friends, publish_actions";

	public bool autoConnect {
		// Stored as 1 or 0; a missing key counts as off.
		get { return PlayerPrefs.GetInt(AUTO_CONNECT_KEY, 0) == 0 ? false : true; }
		set { PlayerPrefs.SetInt(AUTO_CONNECT_KEY, value ? 1 : 0); }
	}
	public bool loginned { get { return FB.IsLoggedIn; } }

	/// <summary>
	/// Number of friends whose record carries the installed field. It is 0 until counted and again
	/// after Logout.
	/// </summary>
	public int friendsCount { get; private set; }
	
	public static SNManager Find() {
		return (SNManager)FindObjectOfType(typeof(SNManager));
	}

	void Awake() {
		DontDestroyOnLoad(this);
		FB.Init(OnFBInit, OnHideUnity, null);
	}

	private void OnFBInit() {
		if (autoConnect) {
			Login();
		}
	}
	
	private void OnHideUnity(bool isGameShown) {
		// Pauses game time while the SDK hides the game and resumes it when the game is shown
		// again.
		Time.timeScale = isGameShown ? 1 : 0;
	}

	public void Login() {
		if (!loginned) {
			// Cleared before the login request, so a login that fails or is cancelled does not
			// start an automatic login on the next start.
			autoConnect = false;
			FB.Login(scope, OnFBLogin);
		} else {
			// When already logged in, the login dialog is skipped and the user data is reloaded;
			// on success that reload raises onDidLogin(true).
			GetUserData();
		}
	}

	private void OnFBLogin(FBResult result) {
		// There are three outcomes. An error or a cancelled dialog reports failure. Otherwise user
		// data is loaded, auto connect is turned on and a feed dialog is opened.
		if (!string.IsNullOrEmpty(result.Error)) {
			Debug.LogError("Facebook login error: " + result.Error);
			OnDidLogin(false);
		} else if (!FB.IsLoggedIn) {
			Debug.LogWarning("Facebook login was canceled.");
			OnDidLogin(false);
		} else {
			Debug.Log("Facebook login completed.");
			GetUserData();
			autoConnect = true;
			
			FB.Feed(
				string.Empty/* from */,
				"https://play.google.com/store/apps/details?id=ru.ralmenex.steelmayhem", /* link */
				"Steel Mayhem: Battle Commander", /* link name */
				string.Empty, /* link caption */
				"Control the ultimate fighting machine!", /* link description */
				string.Empty, /* picture */
				string.Empty, /* media source */
				string.Empty  /* action name */ ,
				string.Empty  /* action link */,
				string.Empty  /* reference */,
				null  /* to */,
				null /* callback */
			);
		}
	}

	public void GetUserData() {
		// The profile request answers through OnUsedDataGet; the friend count is requested
		// separately.
		FB.API("/me?fields=installed,id,first_name,last_name,picture,friends", Facebook.HttpMethod.GET, OnUsedDataGet);
		GetFriendsCount();
	}

	private void GetFriendsCount() {
		FB.API("/me/friends?fields=installed", Facebook.HttpMethod.GET, fbResult => {
			int installedCount = 0;
			// On error, the previous friendsCount stays.
			if (!string.IsNullOrEmpty(fbResult.Error)) {
				Debug.LogError("Facebook error: " + fbResult.Error);
			} else {
				var friends = MiniJSON.Json.Deserialize(fbResult.Text) as Dictionary<string, object>;
				var data = friends["data"] as List<object>;
				for (int i = 0; i < data.Count; i++) {
					var item = data[i] as Dictionary<string, object>;
					// Counts every entry that has the installed key at all. Example: three entries
					// of which two carry it give 2.
					if (item.ContainsKey("installed")) { installedCount++; }
				}
				friendsCount = installedCount;
			}
		}, null);
	}

	private void OnUsedDataGet(FBResult result) {
		if (!string.IsNullOrEmpty(result.Error)) {
			Debug.LogError("Facebook error: " + result.Error);
		} else {
			// Parse result
			var data = MiniJSON.Json.Deserialize(result.Text) as Dictionary<string, object>;
			var userData = GetUserRecordData(data);
			
			Debug.Log("Facebook user data loaded.");
			try {
				var friends = data["friends"] as Dictionary<string, object>;
				if (friends != null) {
					var friendsList = friends["data"] as List<object>;
					GetFriendsCount();
				}
			} catch (Exception e) {
				Debug.LogError("Facebook parsing friends error: " + e.Message);
			}
			
			// Raised after parsing even when reading the friends part throws, because that
			// exception is caught above.
			OnDidLogin(true);
		}
	}
	
	public void GetFriends(int offset) {
		// offset is passed to the API as the starting position of the batch.
		FB.API(string.Format("/me/friends?fields=installed,id,first_name,last_name,picture&offset={0}", offset), Facebook.HttpMethod.GET, OnGetFriends);
	}

	private void OnGetFriends(FBResult result) {
		var list = new List<SocialUser>();
		if (!string.IsNullOrEmpty(result.Error)) {
			Debug.LogError("Facebook error: " + result.Error);
		} else {
			var friends = MiniJSON.Json.Deserialize(result.Text) as Dictionary<string, object>;
			var data = friends["data"] as List<object>;
		
			try {
				for (int i = 0; i < data.Count; i++) {
					var item = data[i] as Dictionary<string, object>;
					if (item.ContainsKey("installed")) {
						var user = GetUserRecordData(item);
						list.Add(user);
					}
				}
			} catch (Exception e) {
				Debug.LogError("Facebook parsing friends error: " + e.Message);
			}
		}

		// Raised on every answer: with an empty list after a request error, and with the friends
		// read so far if parsing throws.
		if (onDidGetAppFriends != null) { onDidGetAppFriends(list); }
	}
	
	public void AppRequest() {
		FB.AppRequest("The enemies are approaching. Join the battle now!", null, string.Empty, null, null, string.Empty, string.Empty, null);
	}

	public void Logout() {
		friendsCount = 0;
		// Turning off auto connect keeps the next start from logging in again.
		autoConnect = false;
		FB.Logout();
	}
	
	private void OnDidLogin(bool success) {
		if (onDidLogin != null) { onDidLogin(success); }
	}

	private SocialUser GetUserRecordData(Dictionary<string, object> data) {
		var record = new SocialUser();
		record.LoadData(data);
		
		// The picture URL is read from picture.data.url in the JSON.
		if (data.ContainsKey("picture")) { 
			var picture = data["picture"] as Dictionary<string, object>;
			var pictureData = picture["data"] as Dictionary<string, object>;
			record.picture_url = pictureData["url"].ToString();
		}
		
		return record;
	}
	
	/// <summary>
	/// Returns the deserialized dictionary, or logs and returns null when the text is not a JSON
	/// object.
	/// </summary>
	private Dictionary<string, object> GetData(string msg) {
		Dictionary<string, object> result = null;
		
		var deserialized = MiniJSON.Json.Deserialize(msg);
		if (deserialized == null) {
			Debug.LogError("Cannot parse JSON: " + msg);
		}
		
		var data = deserialized as Dictionary<string, object>;
		if (data == null) {
			Debug.LogError("Expected Dictionary but got " + deserialized.GetType().ToString());
		} else {
			result = data;
		}
		
		return result;
	}
}

public class SocialUser {
	public string id;
	public string firstName;
	public string lastName;
	public string gender;
	public string locale;
	public string picture_url;
	
	/// <summary>
	/// First and last name joined by a space; a missing part leaves that side empty.
	/// </summary>
	public string name { get { return string.Format("{0} {1}", firstName, lastName); } }

	public void LoadData(Dictionary<string, object> data) {
		// Only keys present in data are copied; fields for absent keys keep their current values.
		if(data.ContainsKey("id")) { id = data["id"].ToString(); }
		if(data.ContainsKey("first_name")) { firstName = data["first_name"].ToString(); }
		if(data.ContainsKey("last_name")) { lastName = data["last_name"].ToString(); }
		if(data.ContainsKey("gender")) { gender = data["gender"].ToString(); }
		if(data.ContainsKey("locale")) { locale = data["locale"].ToString(); }
	}
}
