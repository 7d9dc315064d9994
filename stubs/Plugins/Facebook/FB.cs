// Stand-in for the Facebook Unity SDK (FB): no network; login signs in a local profile and the Graph API is answered from it.
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text.Json;
using Facebook;

/// <summary>
/// Facebook without a server. Login always succeeds as profile; API answers "/me" and "/me/friends"
/// from profile and friends (the friends who use the app, empty until a test or run fills it), in the
/// Graph reply shapes, and answers with an error while logged out. Every call answers at once.
/// </summary>
public class FB {

	/// <summary>
	/// Graph's default page size for an edge such as /me/friends.
	/// </summary>
	private const int DEFAULT_LIMIT = 25;

	/// <summary>
	/// The local profile Login signs in.
	/// </summary>
	public static GraphUser profile = new GraphUser("100000000000001", "Local", "Player");

	/// <summary>
	/// The profile's friends who use the app, in the order /me/friends pages through them.
	/// </summary>
	public static List<GraphUser> friends = new List<GraphUser>();

	/// <summary>
	/// Every Feed story posted, oldest first, keyed by the Feed dialog's parameter names: to, link,
	/// name, caption, description, picture, source, actionName, actionLink, ref.
	/// </summary>
	public static List<Dictionary<string, string>> feeds = new List<Dictionary<string, string>>();

	/// <summary>
	/// Every app request sent, oldest first, keyed by: message, to (ids joined with ","), filters,
	/// excludeIds (joined with ","), maxRecipients, data, title.
	/// </summary>
	public static List<Dictionary<string, string>> appRequests = new List<Dictionary<string, string>>();

	private static bool loggedIn;

	public static bool IsLoggedIn {
		get { return loggedIn; }
	}

	/// <summary>
	/// No dialog ever covers the game, so onHideUnity is never called.
	/// </summary>
	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null, string authResponse = null) {
		Debug.Log("FB: initialised");
		if (onInitComplete != null) {
			onInitComplete();
		}
	}

	public static void Login(string scope, FacebookDelegate callback = null) {
		loggedIn = true;
		Debug.Log(string.Format("FB: logged in as {0} {1} ({2}), scope \"{3}\"", profile.firstName, profile.lastName, profile.id, scope));

		Dictionary<string, object> reply = new Dictionary<string, object>();
		reply["is_logged_in"] = true;
		reply["user_id"] = profile.id;
		if (callback != null) {
			callback(new FBResult(JsonSerializer.Serialize(reply), null));
		}
	}

	public static void Logout() {
		loggedIn = false;
		Debug.Log("FB: logged out");
	}

	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string mediaSource, string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, FacebookDelegate callback) {
		Dictionary<string, string> feed = new Dictionary<string, string>();
		feed["to"] = toId;
		feed["link"] = link;
		feed["name"] = linkName;
		feed["caption"] = linkCaption;
		feed["description"] = linkDescription;
		feed["picture"] = picture;
		feed["source"] = mediaSource;
		feed["actionName"] = actionName;
		feed["actionLink"] = actionLink;
		feed["ref"] = reference;
		feeds.Add(feed);
		Debug.Log(string.Format("FB: feed story posted: {0} ({1})", linkName, link));

		Dictionary<string, object> reply = new Dictionary<string, object>();
		reply["post_id"] = string.Format("{0}_{1}", profile.id, feeds.Count);
		if (callback != null) {
			callback(new FBResult(JsonSerializer.Serialize(reply), null));
		}
	}

	public static void AppRequest(string message, string[] to, string filters, string[] excludeIds, int? maxRecipients, string data, string title, FacebookDelegate callback) {
		Dictionary<string, string> request = new Dictionary<string, string>();
		request["message"] = message;
		request["to"] = to != null ? string.Join(",", to) : null;
		request["filters"] = filters;
		request["excludeIds"] = excludeIds != null ? string.Join(",", excludeIds) : null;
		request["maxRecipients"] = maxRecipients.HasValue ? maxRecipients.Value.ToString() : null;
		request["data"] = data;
		request["title"] = title;
		appRequests.Add(request);
		Debug.Log("FB: app request sent: " + message);

		Dictionary<string, object> reply = new Dictionary<string, object>();
		reply["request"] = appRequests.Count.ToString();
		reply["to"] = new List<object>(to != null ? to : new string[0]);
		if (callback != null) {
			callback(new FBResult(JsonSerializer.Serialize(reply), null));
		}
	}

	/// <summary>
	/// Answers "/me" and "/me/friends" with the requested fields (id, first_name, last_name, picture,
	/// installed, and for /me also friends); /me/friends honours offset and limit. formData is not used.
	/// </summary>
	public static void API(string query, HttpMethod method, FacebookDelegate callback = null, Dictionary<string, string> formData = null) {
		Debug.Log(string.Format("FB: API {0} {1}", method, query));

		string path = query;
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		int questionMark = query.IndexOf('?');
		if (questionMark >= 0) {
			path = query.Substring(0, questionMark);
			foreach (string pair in query.Substring(questionMark + 1).Split(new char[] {'&'}, StringSplitOptions.RemoveEmptyEntries)) {
				string[] keyValue = pair.Split(new char[] {'='}, 2);
				parameters[keyValue[0]] = keyValue.Length > 1 ? Uri.UnescapeDataString(keyValue[1]) : string.Empty;
			}
		}
		string[] fields = parameters.ContainsKey("fields") ? parameters["fields"].Split(',') : new string[] {"id"};

		FBResult result;
		if (!loggedIn) {
			result = Error("An active access token must be used to query information about the current user.");
		} else if (path == "/me") {
			Dictionary<string, object> reply = UserRecord(profile, fields);
			if (Array.IndexOf(fields, "friends") >= 0) {
				Dictionary<string, object> friendsEdge = new Dictionary<string, object>();
				friendsEdge["data"] = FriendRecords(0, DEFAULT_LIMIT, new string[] {"id"});
				reply["friends"] = friendsEdge;
			}
			result = new FBResult(JsonSerializer.Serialize(reply), null);
		} else if (path == "/me/friends") {
			int offset = parameters.ContainsKey("offset") ? int.Parse(parameters["offset"]) : 0;
			int limit = parameters.ContainsKey("limit") ? int.Parse(parameters["limit"]) : DEFAULT_LIMIT;
			Dictionary<string, object> reply = new Dictionary<string, object>();
			reply["data"] = FriendRecords(offset, limit, fields);
			result = new FBResult(JsonSerializer.Serialize(reply), null);
		} else {
			result = Error("(#803) Unknown path: " + path);
		}

		if (result.Error != null) {
			Debug.Log("FB: API error: " + result.Error);
		}
		if (callback != null) {
			callback(result);
		}
	}

	/// <summary>
	/// Graph reports "installed" only for users of the app; the profile and its listed friends all
	/// use it.
	/// </summary>
	private static Dictionary<string, object> UserRecord(GraphUser user, string[] fields) {
		Dictionary<string, object> record = new Dictionary<string, object>();
		foreach (string field in fields) {
			switch (field) {
			case "id":
				record["id"] = user.id;
				break;
			case "first_name":
				record["first_name"] = user.firstName;
				break;
			case "last_name":
				record["last_name"] = user.lastName;
				break;
			case "installed":
				record["installed"] = true;
				break;
			case "picture":
				Dictionary<string, object> pictureData = new Dictionary<string, object>();
				pictureData["url"] = user.pictureUrl != null ? user.pictureUrl : "https://graph.facebook.com/" + user.id + "/picture";
				Dictionary<string, object> picture = new Dictionary<string, object>();
				picture["data"] = pictureData;
				record["picture"] = picture;
				break;
			}
		}
		return record;
	}

	private static List<object> FriendRecords(int offset, int limit, string[] fields) {
		List<object> records = new List<object>();
		for (int i = offset; i < friends.Count && i < offset + limit; i++) {
			records.Add(UserRecord(friends[i], fields));
		}
		return records;
	}

	private static FBResult Error(string message) {
		Dictionary<string, object> error = new Dictionary<string, object>();
		error["message"] = message;
		Dictionary<string, object> reply = new Dictionary<string, object>();
		reply["error"] = error;
		return new FBResult(JsonSerializer.Serialize(reply), message);
	}
}
