// Stand-in for the Facebook Unity SDK (FB, FBResult, FacebookDelegate, InitDelegate, Facebook.Util,
// Facebook.HttpMethod, Facebook.MiniJSON.Json), the sign-in service: nobody is signed in unless a
// test calls LogInForTest, and Login only reports that session. The Graph API answers at once, with
// an error when signed out, else from what was posted in the run: "/me" gives the signed-in user's
// id and first name, POST "/me/scores" keeps that user's score, "/app/scores" gives every kept
// score, highest first; any other query gets an empty success.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod
	{
		GET,
		POST
	}

	public class Util
	{
		public static string GetPictureURL(string facebookID, int? width = null, int? height = null, string type = null)
		{
			List<string> query = new List<string>();
			if (width != null)
				query.Add("width=" + width.Value);
			if (height != null)
				query.Add("height=" + height.Value);
			if (type != null)
				query.Add("type=" + System.Uri.EscapeDataString(type));
			string url = "https://graph.facebook.com/" + facebookID + "/picture";
			return query.Count == 0 ? url : url + "?" + string.Join("&", query.ToArray());
		}

		// The picture answer is {"data":{"url":...}}; null when it has no url.
		public static string DeserializePictureURLString(string response)
		{
			using (JsonDocument doc = JsonDocument.Parse(response)) {
				JsonElement data, url;
				if (doc.RootElement.ValueKind == JsonValueKind.Object && doc.RootElement.TryGetProperty("data", out data)
					&& data.ValueKind == JsonValueKind.Object && data.TryGetProperty("url", out url) && url.ValueKind == JsonValueKind.String)
					return url.GetString();
			}
			return null;
		}

		public static void LogError(string message)
		{
			Debug.LogError(message);
		}
	}
}

namespace Facebook.MiniJSON
{
	public static class Json
	{
		// Objects as Dictionary<string, object>, arrays as List<object>, whole numbers as long.
		public static object Deserialize(string json)
		{
			using (JsonDocument doc = JsonDocument.Parse(json))
				return Value(doc.RootElement);
		}

		static object Value(JsonElement e)
		{
			switch (e.ValueKind) {
			case JsonValueKind.Object:
				Dictionary<string, object> obj = new Dictionary<string, object>();
				foreach (JsonProperty p in e.EnumerateObject())
					obj[p.Name] = Value(p.Value);
				return obj;
			case JsonValueKind.Array:
				List<object> list = new List<object>();
				foreach (JsonElement item in e.EnumerateArray())
					list.Add(Value(item));
				return list;
			case JsonValueKind.String:
				return e.GetString();
			case JsonValueKind.Number:
				long l;
				return e.TryGetInt64(out l) ? (object)l : e.GetDouble();
			case JsonValueKind.True:
			case JsonValueKind.False:
				return e.GetBoolean();
			default:
				return null;
			}
		}
	}
}

public delegate void InitDelegate();

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	string text;
	string error;

	internal FBResult(string text, string error)
	{
		this.text = text;
		this.error = error;
	}

	public string Text {
		get { return text; }
	}

	public string Error {
		get { return error; }
	}
}

public static class FB
{
	static bool initialized;
	static string userId = string.Empty;
	// By user id: the first name given at sign-in, the score posted.
	static Dictionary<string, string> firstNames = new Dictionary<string, string>();
	static Dictionary<string, long> scores = new Dictionary<string, long>();

	static FB()
	{
		Engine.onReset += delegate {
			initialized = false;
			userId = string.Empty;
			firstNames.Clear();
			scores.Clear();
		};
	}

	public static bool IsInitialized {
		get { return initialized; }
	}

	public static bool IsLoggedIn {
		get { return userId.Length > 0; }
	}

	public static string UserId {
		get { return userId; }
	}

	public static void Init(InitDelegate onInitComplete)
	{
		initialized = true;
		onInitComplete();
	}

	// Test hook: signs the given Facebook user in.
	public static void LogInForTest(string id, string firstName)
	{
		userId = id;
		firstNames[id] = firstName;
	}

	// The login dialog: it keeps the session a test opened and opens none itself.
	public static void Login(string scope, FacebookDelegate callback)
	{
		if (IsLoggedIn)
			callback(Answer(new Dictionary<string, object> { { "user_id", userId } }));
		else
			callback(new FBResult(string.Empty, "Login cancelled"));
	}

	public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback = null, Dictionary<string, string> formData = null)
	{
		FBResult result;
		if (!IsLoggedIn) {
			result = new FBResult(string.Empty, "Not logged in to Facebook");
		} else if (query == "/me") {
			result = Answer(User(userId));
		} else if (query == "/me/scores" && method == Facebook.HttpMethod.POST) {
			scores[userId] = long.Parse(formData["score"]);
			result = Answer(true);
		} else if (query == "/app/scores") {
			List<string> ids = new List<string>(scores.Keys);
			ids.Sort(delegate(string a, string b) { return scores[b].CompareTo(scores[a]); });
			List<object> data = ids.ConvertAll(delegate(string id) {
				return (object)new Dictionary<string, object> { { "user", User(id) }, { "score", scores[id] } };
			});
			result = Answer(new Dictionary<string, object> { { "data", data } });
		} else {
			result = new FBResult("{}", null);
		}
		if (callback != null)
			callback(result);
	}

	static Dictionary<string, object> User(string id)
	{
		return new Dictionary<string, object> { { "id", id }, { "first_name", firstNames[id] } };
	}

	static FBResult Answer(object value)
	{
		return new FBResult(JsonSerializer.Serialize(value), null);
	}
}
