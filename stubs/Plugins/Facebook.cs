// Stand-in for the Prime31 Facebook plugin for Android (FacebookAndroid, Facebook,
// FacebookSessionDefaultAudience) and its Prime31.Utils, written from the calls in LeaderBoard.cs
// and menuRaycast.cs. A local stand-in for the sign-in and social graph service: the user and the
// friends come from a small JSON data file named by a setting; without it nobody is signed in.
//
// Data file (env var FACEBOOK_DATA, or FacebookAndroid.dataFile):
// { "app_id": "...",   (optional; the app whose scores postScore writes, default below)
//   "me":      { "id": "1", "name": "Me", "picture": { "url": "...", "is_silhouette": false },
//                "scores": { "<app id>": 120 } },
//   "friends": [ { "id": "2", "name": "Ann", "picture": { ... }, "scores": { "<app id>": 90 } } ] }
// Answers are decoded JSON: Dictionary<string,object>, List<object>, string, long, double, bool.
// Callbacks run on the next frame (from Runtime.BeforeUpdate), as a network answer would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public enum FacebookSessionDefaultAudience
{
	Everyone
}

public static class FacebookAndroid
{
	/// <summary>The app id the game is configured with (LeaderBoard compares scores with it).</summary>
	internal const string DefaultAppId = "YOUR_FACEBOOK_APP_ID";
	internal const string AccessToken = "local-access-token";

	static string dataFileSetting;
	static bool signedIn;
	static readonly List<object> permissions = new List<object>();

	/// <summary>
	/// Host side (Player/tests): path of the data file. Defaults to the FACEBOOK_DATA environment
	/// variable; setting null goes back to it.
	/// </summary>
	public static string dataFile
	{
		get { return dataFileSetting ?? Environment.GetEnvironmentVariable("FACEBOOK_DATA"); }
		set { dataFileSetting = value; }
	}

	/// <summary>Host side (tests): signs out and drops callbacks not yet delivered.</summary>
	public static void Reset()
	{
		signedIn = false;
		permissions.Clear();
		Facebook.answers.Clear();
	}

	public static void init(bool printDebug)
	{
	}

	public static bool isSessionValid()
	{
		return signedIn;
	}

	/// <summary>Signs in when the data file exists and grants the permissions asked.</summary>
	public static void loginWithReadPermissions(string[] perms)
	{
		if (!DataFileExists())
		{
			Debug.Log("FacebookAndroid: no data file, login fails");
			return;
		}
		signedIn = true;
		Grant(perms);
	}

	/// <summary>Adds the publish permissions to an open session.</summary>
	public static void reauthorizeWithPublishPermissions(string[] perms, FacebookSessionDefaultAudience audience)
	{
		if (signedIn)
			Grant(perms);
	}

	/// <summary>The granted permissions (empty when signed out).</summary>
	public static List<object> getSessionPermissions()
	{
		return new List<object>(permissions);
	}

	public static string getAccessToken()
	{
		return signedIn ? AccessToken : "";
	}

	public static void logout()
	{
		signedIn = false;
		permissions.Clear();
	}

	public static void showDialog(string dialogType, Dictionary<string, string> parameters)
	{
		Debug.Log("FacebookAndroid.showDialog " + dialogType);
	}

	static void Grant(string[] perms)
	{
		if (perms == null)
			return;
		foreach (string p in perms)
			if (!permissions.Contains(p))
				permissions.Add(p);
	}

	internal static bool DataFileExists()
	{
		string path = dataFile;
		return !string.IsNullOrEmpty(path) && File.Exists(path);
	}
}

public class Facebook
{
	static readonly Facebook theInstance = new Facebook();
	internal static readonly PluginAnswers answers = new PluginAnswers("Facebook");

	public static Facebook instance
	{
		get { return theInstance; }
	}

	/// <summary>"me" or a friend's id: that person's dictionary (id, name, picture).</summary>
	public void graphRequest(string graphPath, Action<string, object> completionHandler)
	{
		Answer(completionHandler, data =>
		{
			Dictionary<string, object> person = FindPerson(data, graphPath);
			if (person == null)
				throw new GraphError("unknown graph path: " + graphPath);
			Dictionary<string, object> result = new Dictionary<string, object>(person);
			result.Remove("scores");
			return result;
		});
	}

	/// <summary>{"data": [{"id", "name"}, ...]} for each friend.</summary>
	public void getFriends(Action<string, object> completionHandler)
	{
		Answer(completionHandler, data =>
		{
			List<object> list = new List<object>();
			foreach (Dictionary<string, object> friend in Friends(data))
			{
				Dictionary<string, object> entry = new Dictionary<string, object>();
				entry["id"] = Str(friend, "id");
				entry["name"] = Str(friend, "name");
				list.Add(entry);
			}
			return Data(list);
		});
	}

	/// <summary>
	/// {"data": [{"score", "user": {"id", "name"}, "application": {"id"}}, ...]}, one entry per app
	/// the person has a score for.
	/// </summary>
	public void getScores(string userId, Action<string, object> completionHandler)
	{
		Answer(completionHandler, data =>
		{
			Dictionary<string, object> person = FindPerson(data, userId);
			if (person == null)
				throw new GraphError("unknown user: " + userId);
			List<object> list = new List<object>();
			Dictionary<string, object> scores = Get(person, "scores") as Dictionary<string, object>;
			if (scores != null)
			{
				foreach (KeyValuePair<string, object> s in scores)
				{
					Dictionary<string, object> user = new Dictionary<string, object>();
					user["id"] = Str(person, "id");
					user["name"] = Str(person, "name");
					Dictionary<string, object> app = new Dictionary<string, object>();
					app["id"] = s.Key;
					Dictionary<string, object> entry = new Dictionary<string, object>();
					entry["score"] = s.Value;
					entry["user"] = user;
					entry["application"] = app;
					list.Add(entry);
				}
			}
			return Data(list);
		});
	}

	/// <summary>{"data": {"url", "is_silhouette"}}; a person without a picture is a silhouette.</summary>
	public void getmyPicture(string userId, Action<string, object> completionHandler)
	{
		Answer(completionHandler, data =>
		{
			Dictionary<string, object> person = FindPerson(data, userId);
			if (person == null)
				throw new GraphError("unknown user: " + userId);
			Dictionary<string, object> picture = Get(person, "picture") as Dictionary<string, object>;
			Dictionary<string, object> result = new Dictionary<string, object>();
			result["url"] = picture != null ? Str(picture, "url") : "";
			result["is_silhouette"] = picture == null || (Get(picture, "is_silhouette") is bool b && b);
			return Data(result);
		});
	}

	/// <summary>Stores the user's score for the app in the data file; calls back false when signed out.</summary>
	public void postScore(int score, Action<bool> completionHandler)
	{
		bool posted = false;
		if (FacebookAndroid.isSessionValid())
		{
			Dictionary<string, object> data = ReadData();
			Dictionary<string, object> me = data != null ? Get(data, "me") as Dictionary<string, object> : null;
			if (me != null)
			{
				Dictionary<string, object> scores = Get(me, "scores") as Dictionary<string, object>;
				if (scores == null)
					me["scores"] = scores = new Dictionary<string, object>();
				string appId = Get(data, "app_id") as string ?? FacebookAndroid.DefaultAppId;
				scores[appId] = (long)score;
				File.WriteAllText(FacebookAndroid.dataFile,
					JsonSerializer.Serialize(data, new JsonSerializerOptions { WriteIndented = true }));
				posted = true;
			}
		}
		answers.Later(() => { if (completionHandler != null) completionHandler(posted); });
	}

	// ---- answers ----

	sealed class GraphError : Exception
	{
		public GraphError(string message) : base(message) { }
	}

	// Builds the answer now (error string or result) and delivers it on the next frame.
	static void Answer(Action<string, object> handler, Func<Dictionary<string, object>, object> build)
	{
		string error = null;
		object result = null;
		if (!FacebookAndroid.isSessionValid())
			error = "session is not open";
		else
		{
			Dictionary<string, object> data = ReadData();
			if (data == null)
				error = "no Facebook data";
			else
			{
				try { result = build(data); }
				catch (GraphError e) { error = e.Message; }
			}
		}
		answers.Later(() => { if (handler != null) handler(error, result); });
	}

	// ---- the data file ----

	static Dictionary<string, object> ReadData()
	{
		if (!FacebookAndroid.DataFileExists())
			return null;
		try
		{
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(FacebookAndroid.dataFile)))
				return FromJson(doc.RootElement) as Dictionary<string, object>;
		}
		catch (JsonException e)
		{
			Debug.LogError("Facebook data file " + FacebookAndroid.dataFile + ": " + e.Message);
			return null;
		}
	}

	static object FromJson(JsonElement e)
	{
		switch (e.ValueKind)
		{
			case JsonValueKind.Object:
				Dictionary<string, object> d = new Dictionary<string, object>();
				foreach (JsonProperty p in e.EnumerateObject())
					d[p.Name] = FromJson(p.Value);
				return d;
			case JsonValueKind.Array:
				List<object> l = new List<object>();
				foreach (JsonElement item in e.EnumerateArray())
					l.Add(FromJson(item));
				return l;
			case JsonValueKind.String:
				return e.GetString();
			case JsonValueKind.Number:
				long n;
				if (e.TryGetInt64(out n))
					return n;
				return e.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
		}
	}

	static IEnumerable<Dictionary<string, object>> Friends(Dictionary<string, object> data)
	{
		List<object> friends = Get(data, "friends") as List<object>;
		if (friends == null)
			yield break;
		foreach (object f in friends)
			if (f is Dictionary<string, object> friend)
				yield return friend;
	}

	// "me", the user's own id, or a friend's id.
	static Dictionary<string, object> FindPerson(Dictionary<string, object> data, string id)
	{
		Dictionary<string, object> me = Get(data, "me") as Dictionary<string, object>;
		if (me != null && (id == "me" || Str(me, "id") == id))
			return me;
		foreach (Dictionary<string, object> friend in Friends(data))
			if (Str(friend, "id") == id)
				return friend;
		return null;
	}

	static Dictionary<string, object> Data(object value)
	{
		Dictionary<string, object> d = new Dictionary<string, object>();
		d["data"] = value;
		return d;
	}

	static object Get(Dictionary<string, object> d, string key)
	{
		object v;
		return d.TryGetValue(key, out v) ? v : null;
	}

	static string Str(Dictionary<string, object> d, string key)
	{
		object v = Get(d, key);
		return v != null ? v.ToString() : "";
	}
}

namespace Prime31
{
	public static class Utils
	{
		/// <summary>Writes the object to the log; decoded JSON as JSON text.</summary>
		public static void logObject(object obj)
		{
			if (obj is Dictionary<string, object> || obj is List<object>)
				Debug.Log(JsonSerializer.Serialize(obj));
			else
				Debug.Log(obj);
		}
	}
}
