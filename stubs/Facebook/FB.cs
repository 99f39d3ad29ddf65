// Stand-in for the Facebook Unity SDK (FB, FBResult, FacebookDelegate, Facebook.Util,
// Facebook.HttpMethod): nobody is signed in unless a test calls LogInForTest, and the Graph API
// answers at once, with an error when signed out and an empty success when signed in.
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
	static string userId = string.Empty;
	static bool loggedIn;

	// Every API call made while signed in: method, query and form data, e.g. "POST /me/scores score=12".
	public static List<string> apiCalls = new List<string>();

	static FB()
	{
		Engine.onReset += delegate {
			userId = string.Empty;
			loggedIn = false;
			apiCalls.Clear();
		};
	}

	// Signed in implies initialised: the game never calls FB.Init.
	public static bool IsInitialized {
		get { return loggedIn; }
	}

	public static bool IsLoggedIn {
		get { return loggedIn; }
	}

	public static string UserId {
		get { return userId; }
	}

	// Test hook: signs the given Facebook user in.
	public static void LogInForTest(string id)
	{
		userId = id;
		loggedIn = true;
	}

	public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback = null, Dictionary<string, string> formData = null)
	{
		FBResult result;
		if (!loggedIn) {
			result = new FBResult(string.Empty, "Not logged in to Facebook");
		} else {
			string call = method + " " + query;
			if (formData != null)
				foreach (KeyValuePair<string, string> pair in formData)
					call += " " + pair.Key + "=" + pair.Value;
			apiCalls.Add(call);
			result = new FBResult("{}", null);
		}
		if (callback != null)
			callback(result);
	}
}
