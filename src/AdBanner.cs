/*
 * Holds per-platform target URLs for one ad banner. On a click it opens the URL that matches
 * AdLangSelector.CurrentPlatform, then reports the click with a GET request to a stats address
 * built from the selector passed to Init. Init must run before a click, because GetStatsUrl reads
 * clicksStatsUrl from that selector.
 */
using UnityEngine;
using System.Collections;

public class AdBanner : MonoBehaviour
{
	[System.Serializable]
	public struct OpenUrl
	{
		public AdLangSelector.Platform platform;
		public string url;
	}

	public OpenUrl[] urls;

	private AdLangSelector m_ad;

	public void Init (AdLangSelector ad) {
		m_ad = ad;
	}
	
	public bool IsAvailableOnCurrentPlatform () {
		return !string.IsNullOrEmpty(GetUrlForCurrentPlatform());
	}

	void OnClick () {		
		string url = GetUrlForCurrentPlatform();
		if(!string.IsNullOrEmpty(url))
		{
			Debug.Log("Banner clicked, open URL " + GetUrlForCurrentPlatform());
			Application.OpenURL(url);
			// The URL opens before the report is sent, so a failed request only logs a warning and
			// does not affect the click.
			StartCoroutine(ClickInfo());
		}
	}
	
	IEnumerator ClickInfo () {
		Debug.Log("Send banner click info: " + GetStatsUrl());
		WWW req = new WWW(GetStatsUrl());
		yield return req;
		if(!string.IsNullOrEmpty(req.error))
		{
			Debug.LogWarning("Send click info failed. Error: " + req.error);
		}
	}

	/// <summary>
	/// Returns the first entry whose platform matches, so any later duplicates are ignored. No
	/// match gives an empty string, which the callers treat as not available on this platform.
	/// </summary>
	string GetUrlForCurrentPlatform () {
		foreach(OpenUrl openUrl in urls)
		{
			if(openUrl.platform == AdLangSelector.CurrentPlatform())
			{
				return openUrl.url;
			}
		}
		return string.Empty;
	}
	
	string GetStatsUrl () {
		return m_ad.clicksStatsUrl + "?game=NeedForDrift&platform=" + AdLangSelector.CurrentPlatform().ToString() + "&ad=" + WWW.EscapeURL(gameObject.name);
	}


}
