// Stand-in for the Tapjoy Unity plugin (TapjoyPlugin, TapjoyViewType): there is no Tapjoy server,
// so the connect call fails, no offer wall or ad is shown, and the only tap points are those a
// test grants with GrantPointsForTest.
using System.Collections.Generic;
using UnityEngine;

// No view ever opens here.
public enum TapjoyViewType
{
}

public static class TapjoyPlugin
{
	static int points;

	// What SetCurrencyMultiplier stored last.
	public static float currencyMultiplier = 1f;

	public static event System.Action connectCallFailed;
	public static event System.Action<int> getTapPointsSucceeded;
	public static event System.Action showOffersFailed;

	// Raised only with a Tapjoy server behind the plugin, so never here; cleared on reset.
#pragma warning disable 414
	public static event System.Action connectCallSucceeded;
	public static event System.Action getTapPointsFailed;
	public static event System.Action<int> spendTapPointsSucceeded;
	public static event System.Action spendTapPointsFailed;
	public static event System.Action awardTapPointsSucceeded;
	public static event System.Action awardTapPointsFailed;
	public static event System.Action<int> tapPointsEarned;
	public static event System.Action getFullScreenAdSucceeded;
	public static event System.Action getFullScreenAdFailed;
	public static event System.Action getDisplayAdSucceeded;
	public static event System.Action getDisplayAdFailed;
	public static event System.Action videoAdStarted;
	public static event System.Action videoAdFailed;
	public static event System.Action videoAdCompleted;
	public static event System.Action<TapjoyViewType> viewOpened;
	public static event System.Action<TapjoyViewType> viewClosed;
#pragma warning restore 414

	static TapjoyPlugin()
	{
		Engine.onReset += Reset;
	}

	public static void RequestTapjoyConnect(string appID, string secretKey, Dictionary<string, object> flags)
	{
		if (connectCallFailed != null)
			connectCallFailed();
	}

	public static void GetTapPoints()
	{
		if (getTapPointsSucceeded != null)
			getTapPointsSucceeded(points);
	}

	public static int QueryTapPoints()
	{
		return points;
	}

	// Test hook: the player earns tap points; the next GetTapPoints reports the new total.
	public static void GrantPointsForTest(int amount)
	{
		points += amount;
	}

	public static void SetCurrencyMultiplier(float multiplier)
	{
		currencyMultiplier = multiplier;
	}

	public static void ShowOffers()
	{
		if (showOffersFailed != null)
			showOffersFailed();
	}

	public static void ShowFullScreenAd()
	{
	}

	public static void ShowDisplayAd()
	{
	}

	public static void ShowDefaultEarnedCurrencyAlert()
	{
	}

	static void Reset()
	{
		points = 0;
		currencyMultiplier = 1f;
		connectCallSucceeded = connectCallFailed = null;
		getTapPointsSucceeded = spendTapPointsSucceeded = tapPointsEarned = null;
		getTapPointsFailed = spendTapPointsFailed = awardTapPointsSucceeded = awardTapPointsFailed = null;
		getFullScreenAdSucceeded = getFullScreenAdFailed = getDisplayAdSucceeded = getDisplayAdFailed = null;
		videoAdStarted = videoAdFailed = videoAdCompleted = showOffersFailed = null;
		viewOpened = viewClosed = null;
	}
}
